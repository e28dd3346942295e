/*
 * Builds the translation exception report screen: a control section holding a title string and an
 * export button, then a segmented list of Translation rows drawn by TranslationListViewRow.
 * CreateBindings ties the list, the title and the button to TranslationExceptionReportViewModel.
 * As a result the form keeps no data of its own, and the view model supplies the sections, the
 * header text and the export action.
 */
using System;
using System.Collections.Generic;

using ZenleLin.Core.Elements;
using ZenleLin.Core.Forms; using ZenleLin.Core.Rows; using ZenleLin.Core.Controls;
using EvteDex.WorkRequest.Resources;

using EvteDex.WorkRequest.ViewModels.Translations;
using EvteDex.WorkRequest.Forms.Translations.ListRows;
using EvteDex.WorkRequest.Models.Translations;

namespace EvteDex.WorkRequest.Forms.Translations
{
    public class TranslationExceptionReportForm : ZenleLin.Core.Elements.QuaralinForm
	{
        #region Element Declarations
        IQuaralinList<Translation> _translationList;
        IQuaralinSection _controlSection;
        IQuaralinButtonElement _exportButton;
        IQuaralinStringElement _titleString;
        #endregion

        #region Initialization Methods
        public TranslationExceptionReportForm() : base()
        {
        }

        public override void SetOptions()
        {
            base.SupportBackArrow = true;
        }

        /// <summary>
        /// Creates the elements that CreateBindings binds to, so it must run first; otherwise the
        /// bindings would get null targets.
        /// </summary>
        public override void CreateForm()
        {
            //Root Element
            Root = base.ElementFactory.CreateRootElement(null);

            //Controls Section
            _controlSection = ElementFactory.CreateSection(null);
            _exportButton = ElementFactory.CreateButtonElement("Export List");
            // The string element starts with a null value, and its text arrives later through the
            // FromToText binding.
            _titleString = ElementFactory.CreateStringElement("Translated From:", null);
            _controlSection.Add(_titleString);
            _controlSection.Add(_exportButton);
            Root.Add(_controlSection);

            //Translation List
            _translationList = ElementFactory.CreateList<Translation, TranslationListViewRow>();
            AddQuaralinListElement(_translationList);
        }

        /// <summary>
        /// The list follows SegmentedTranslationList, which the view model replaces and announces
        /// on each MakeDataGroup call, so the rows refresh whenever the sections are rebuilt.
        /// Tapping the button runs ExportCommand.
        /// </summary>
        public override void CreateBindings()
        {
            //Translations List
            CreateBinding<IQuaralinList<Translation>>(_translationList)
                .For(lst => lst.SegmentedDataSource)
                .To<TranslationExceptionReportViewModel>(vm => vm.SegmentedTranslationList)
                .Apply();

            //Title String
            CreateBinding<IQuaralinStringElement>(_titleString)
                .For(str => str.Value)
                .To<TranslationExceptionReportViewModel>(vm => vm.FromToText)
                .Apply();

            //Export Button
            CreateBinding<IQuaralinButtonElement>(_exportButton)
                .For(c => c.TapCommand)
                .To<TranslationExceptionReportViewModel>(vm => vm.ExportCommand)
                .Apply();
        }

        #endregion

        public override string GetFormTitle()
        {
            return LanguageResources.TranslationsMenuExceptions;
        }
    }
}
