/*
 * Builds the activation screen as one section holding four text entries and a two-button element,
 * then binds each entry to a field of the view model's ActivationModel and each button to a
 * command. CreateBindings reads the fields that CreateForm assigns, so CreateForm has to run
 * first. No title is returned for this screen.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Core.Resources;
using ZenleLin.Core.ViewModels;
using MvvmCross.Binding.BindingContext;

namespace ZenleLin.Core.Forms
{
	public class ActivationForm : QuaralinForm
	{
        private IQuaralinButtonElement _activateButton;
        private IQuaralinEntryElement _url;
        private IQuaralinEntryElement _custId;
        private IQuaralinEntryElement _siteId;
        private IQuaralinEntryElement _sitePIN;

        public ActivationForm()
		{
			
		}

        public override void SetOptions()
        {
            base.SetOptions();

            // Set after base.SetOptions so that this value replaces any image name the base class
            // assigned.
            TopImageName = "TranscendentLogo";
        }

        public override void CreateForm()
        {
            _url = ElementFactory.CreateEntryElement(LanguageResources.Activation_URL, LanguageResources.Activation_URL_WM, null, false);
            // AutoCaptilize and AutoCorrect are turned off on every entry so the keyboard leaves
            // the typed URL, ids and PIN as entered.
            _url.AutoCaptilize = false;
            _url.AutoCorrect = false;

            _custId = ElementFactory.CreateEntryElement(LanguageResources.Activation_CustomerId, LanguageResources.Activation_CustomerId_WM, null, false);
            _custId.AutoCaptilize = false;
            _custId.AutoCorrect = false;

            _siteId = ElementFactory.CreateEntryElement(LanguageResources.Activation_SiteId, LanguageResources.Activation_SiteId_WM, null);
            _siteId.AutoCaptilize = false;
            _siteId.AutoCorrect = false;

            // Unlike the other entries, the PIN entry passes true as the fourth argument.
            _sitePIN = ElementFactory.CreateEntryElement(LanguageResources.Activation_Code, LanguageResources.Activation_Code_WM, null, true);
            _sitePIN.AutoCaptilize = false;
            _sitePIN.AutoCorrect = false;

            // A single element carries both buttons. The first caption goes to the factory, and
            // the second comes from ButtonTwoCaption once HasTwoButtons is set.
            _activateButton = ElementFactory.CreateButtonElement(LanguageResources.Activation_Verify_Btn);
            _activateButton.ButtonTwoCaption = LanguageResources.Activation_ScanQR_Btn;
            _activateButton.HasTwoButtons = true;

            // The section holds all five elements in the order they are added, and it becomes the
            // only section under Root.
            var activationSection = ElementFactory.CreateSection(caption: null);
            activationSection.Add(_url);
            activationSection.Add(_custId);
            activationSection.Add(_siteId);
            activationSection.Add(_sitePIN);
            activationSection.Add(_activateButton);

            Root = ElementFactory.CreateRootElement(caption: null);
            Root.Add(activationSection);
        }

        public override void CreateBindings()
        {
            // The four entries bind their Value into the nested ActivationModel. The PIN entry
            // also gets a second binding, so pressing its return key runs PINEnteredCommand.
            this.CreateBinding(_siteId).For(c => c.Value).To<ActivationViewModel>(vm => vm.ActivationModel.SiteID).Apply();
            this.CreateBinding(_custId).For(c => c.Value).To<ActivationViewModel>(vm => vm.ActivationModel.CustomerId).Apply();
            this.CreateBinding(_sitePIN).For(c => c.Value).To<ActivationViewModel>(vm => vm.ActivationModel.SitePIN).Apply();
            this.CreateBinding(_sitePIN).For(c => c.ReturnKeyCommand).To<ActivationViewModel>(vm => vm.PINEnteredCommand).Apply();
            this.CreateBinding(_url).For(c => c.Value).To<ActivationViewModel>(vm => vm.ActivationModel.SiteURL).Apply();
            // The primary tap runs ActivateCommand, and the second button runs ScanQRCodeCommand.
            this.CreateBinding(_activateButton).For(c => c.TapCommand).To<ActivationViewModel>(vm => vm.ActivateCommand).Apply();
            this.CreateBinding(_activateButton).For(c => c.ButtonTwoTapCommand).To<ActivationViewModel>(vm => vm.ScanQRCodeCommand).Apply();
        }

        public override string GetFormTitle()
        {
            return string.Empty;
        }
	}
}
