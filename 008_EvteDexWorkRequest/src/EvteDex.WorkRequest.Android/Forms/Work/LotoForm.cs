/*
 * Builds a screen with two sections: a safety section holding two captionless, wrapping text
 * elements for notes and groups, and a question section holding a Yes/No button pair. CreateForm
 * must run before CreateBindings, because the bindings attach to the fields it assigns. The
 * bindings connect text values, visibility, both button commands and the sync status element to
 * LotoViewModel properties.
 */
using ZenleLin.Core.Elements;
using EvteDex.WorkRequest.ViewModels.Work;
using EvteDex.WorkRequest.Resources;

namespace EvteDex.WorkRequest.Forms.Work
{
    public class LotoForm : QuaralinForm
    {
        IQuaralinStringElement _notes;
        IQuaralinStringElement _groups;
        IQuaralinButtonElement _yesNo;

        public LotoForm() : base()
        {
        }


        public override void SetOptions()
        {
            base.SetOptions();
            // Assigned after base.SetOptions, so this is the last value written;
            // SyncStatusElement, bound below, goes with this option.
            HasSyncStatus = true;
        }

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement();

            var safetyNotesSection = ElementFactory.CreateSection(LanguageResources.LotoSafetyNotes);
            _notes = ElementFactory.CreateStringElement();
            _notes.AutoHide = true;
            _notes.CaptionVisible = false;
            _notes.ShouldWrap = true;
            _groups = ElementFactory.CreateStringElement();
            _groups.AutoHide = true;
            _groups.CaptionVisible = false;
            _groups.ShouldWrap = true;
            safetyNotesSection.Add(_notes);
            safetyNotesSection.Add(_groups);

            var completeSelectionSection = ElementFactory.CreateSection(LanguageResources.LotoWasCompletedQuestion);
            // One element carries both answers: the first button is captioned Yes, and the second
            // is captioned No once HasTwoButtons is set.
            _yesNo = ElementFactory.CreateButtonElement(LanguageResources.CommonYes);
            _yesNo.ButtonTwoCaption = LanguageResources.CommonNo;
            _yesNo.HasTwoButtons = true;
            completeSelectionSection.Add(_yesNo);

            Root.Add(safetyNotesSection);
            Root.Add(completeSelectionSection);
        }

        public override void CreateBindings()
        {
            CreateBinding(_notes)
                .For(v => v.Value)
                .To<LotoViewModel>(vm => vm.SafetyNotes)
                .Apply();

            CreateBinding(_groups)
                .For(v => v.Value)
                .To<LotoViewModel>(vm => vm.SafetyGroups)
                .Apply();

            // Visibility is bound separately from the text value, so the view model decides when
            // each block shows.
            CreateBinding(_notes)
                .For(v => v.IsVisible)
                .To<LotoViewModel>(vm => vm.SafetyNotesVisible)
                .Apply();

            CreateBinding(_groups)
                .For(v => v.IsVisible)
                .To<LotoViewModel>(vm => vm.SafetyGroupsVisible)
                .Apply();

            // TapCommand belongs to the first (Yes) button and ButtonTwoTapCommand to the second
            // (No) button.
            CreateBinding(_yesNo)
                .For(v => v.TapCommand)
                .To<LotoViewModel>(vm => vm.YesCommand)
                .Apply();

            CreateBinding(_yesNo)
                .For(v => v.ButtonTwoTapCommand)
                .To<LotoViewModel>(vm => vm.NoCommand)
                .Apply();

            CreateBinding(SyncStatusElement)
                .For(v => v.SyncInProcess)
                .To<LotoViewModel>(vm => vm.SyncInProgress)
                .Apply();

            CreateBinding(SyncStatusElement)
                .For(v => v.SyncNowCommand)
                .To<LotoViewModel>(wo => wo.SyncNowCommand)
                .Apply();
        }

        /// <summary>
        /// The form title comes from the localized resources.
        /// </summary>
        public override string GetFormTitle()
        {
            return LanguageResources.LotoTitle;
        }
    }
}
