/*
 * Builds the login screen as three sections: user id and password entries, a login button that
 * also carries a forgot-password button, and an about button. CreateForm must run before
 * CreateBindings, because the bindings attach to the element fields that CreateForm creates. The
 * bindings link the entries to LoginViewModel.AuthorizationModel, and link the taps and the
 * password return key to its commands.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Core.Resources;
using ZenleLin.Core.ViewModels;
using MvvmCross.Binding.BindingContext;

namespace ZenleLin.Core.Forms
{
	public class LoginForm : QuaralinForm
	{
		#region Fields
		private IQuaralinEntryElement _userName;
		private IQuaralinEntryElement _password;
		private IQuaralinButtonElement _login;
		private IQuaralinButtonElement _showAboutScreen;
		#endregion

		#region Constructor /Destructor
		public LoginForm() 
            
		{

		}
		#endregion

		#region Methods
		public override void SetOptions ()
		{
			base.SetOptions ();
			// Set after base.SetOptions, so this logo name replaces any value the base call
			// assigns.
			TopImageName = "TranscendentLogo";
		}

        public override void CreateForm()
        {

            _userName = ElementFactory.CreateEntryElement(LanguageResources.Login_UserID, LanguageResources.Login_UserID_WM, null);

			// Auto-capitalize and autocorrect are turned off in both entries, so the user id and
			// password keep exactly the characters typed.
			_userName.AutoCaptilize = false;
			_userName.AutoCorrect = false;
			_password = ElementFactory.CreateEntryElement(LanguageResources.Login_Password, LanguageResources.Login_Password_WM, null, true);
			_password.AutoCaptilize = false;
			_password.AutoCorrect = false;
            
			_login = ElementFactory.CreateButtonElement(LanguageResources.Login_Login_Btn);
            // One element carries both buttons. The second caption and HasTwoButtons add the
            // forgot-password button beside Login, and its tap is bound separately through
            // ButtonTwoTapCommand below.
            _login.ButtonTwoCaption = LanguageResources.Login_ForgotPassword_Btn;
            _login.HasTwoButtons = true;
            _showAboutScreen = ElementFactory.CreateButtonElement(LanguageResources.Login_About);

            Root = ElementFactory.CreateRootElement(null);
            var section = ElementFactory.CreateSection(null);
            section.Add(_userName);
            section.Add(_password);
            var section1 = ElementFactory.CreateSection(null);
            section1.Add(_login);
            var section2 = ElementFactory.CreateSection(null);
             section2.Add(_showAboutScreen);

            Root.Add(section);
            Root.Add(section1);
            Root.Add(section2);
        }

        public override void CreateBindings()
        {
            var set = this.CreateBindingSet<LoginForm, LoginViewModel>();
            set.Bind(_userName).For(c => c.Value).To(vm => vm.AuthorizationModel.UserId);
			set.Bind(_password).For(c => c.Value).To(vm => vm.AuthorizationModel.Password);
			// Pressing return in the password entry runs PasswordEnteredCommand without a tap on
			// the login button.
			set.Bind(_password).For(c => c.ReturnKeyCommand).To(vm => vm.PasswordEnteredCommand);
			set.Bind(_login).For(c => c.TapCommand).To(vm => vm.LoginCommand);
			set.Bind(_showAboutScreen).For(c => c.TapCommand).To(vm => vm.ShowAboutSectionCommand);
			set.Bind(_login).For(c => c.ButtonTwoTapCommand).To(vm => vm.ForgotPasswordCommand);
			// None of the bindings above take effect until Apply is called.
			set.Apply();
        }
        #endregion


        #region Properties
        public override string GetFormTitle()
        {
           return LanguageResources.Login_Form_Title;
        }
        #endregion
    }
}
