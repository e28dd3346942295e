/*
 * Builds a language settings screen with a selectable language list in one section and Refresh and
 * Done buttons in a second, then binds them to LanguageViewModel. The selectable list takes its
 * choices from LanguageOptions and its value from SelectedLanguage, while each button's tap runs a
 * view model command. CreateForm fills the element fields that CreateBindings reads, so the two
 * must be called in that order.
 */
using ZenleLin.Core.Elements;
using MvvmCross.Binding.BindingContext;

namespace ZenleLin.Core.Forms
{
	public class LanguageForm : QuaralinForm
	{
        // Storing a reference to the controls contained on the Section.
        // Used when setting up the bindings
        IQuaralinSelectableOptionsElement _selectLanguage;
        IQuaralinButtonElement _refresh;
        IQuaralinButtonElement _done;
        public LanguageForm()
		{
		}

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement();
            var rowFirst = ElementFactory.CreateSection();
            rowFirst.IsTopMarginVisible = false;

            var rowSecond = ElementFactory.CreateSection();
            rowFirst.IsTopMarginVisible = false;

            // Uses the same caption resource as the form title.
            _selectLanguage = ElementFactory.CreateSelectableList(Resources.LanguageResources.Common_Language);
            _refresh = ElementFactory.CreateButtonElement(Resources.LanguageResources.Common_Refresh);
            _done = ElementFactory.CreateButtonElement(Resources.LanguageResources.Common_Done);

            rowFirst.Add(_selectLanguage);

            rowSecond.Add(_refresh);
            rowSecond.Add(_done);

            // Sections are added in order, so the language choice appears above the two buttons.
            Root.Add(rowFirst);
            Root.Add(rowSecond);
        }

        public override void CreateBindings()
        {
            this.CreateBinding(_selectLanguage).For(c => c.DataSource).To<ViewModels.LanguageViewModel>(vm => vm.LanguageOptions).Apply();
            this.CreateBinding(_selectLanguage).For(c => c.Value).To<ViewModels.LanguageViewModel>(vm => vm.SelectedLanguage).Apply();
            this.CreateBinding(_refresh).For(c => c.TapCommand).To<ViewModels.LanguageViewModel>(vm => vm.RefreshCommand).Apply();
            this.CreateBinding(_done).For(c => c.TapCommand).To<ViewModels.LanguageViewModel>(vm => vm.DoneCommand).Apply();
        }

        public override string GetFormTitle()
        {
            return Resources.LanguageResources.Common_Language;
        }
    }
}
