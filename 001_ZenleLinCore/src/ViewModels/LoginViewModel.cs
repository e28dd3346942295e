/*
 * Drives a login screen: it holds the credentials the view binds to and checks that they are
 * filled in before any network call. It then asks the authorization service to authorize those
 * credentials. A successful result marks this screen to be dropped from the back stack and opens
 * site selection. A refusal shows either the server's message or a default failure text. Login and
 * forgot-password both run inside PerformNetworkOperation, and each command property just forwards
 * to a public method.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using ZenleLin.Core.Services;
using static ZenleLin.Core.AppServices.Services;
using static ZenleLin.Core.DeviceServices.Services;
using System.Net.Http;
using ZenleLin.Core.Resources;
using System.Linq;
using System.Threading.Tasks;
using ZenleLin.Core.Models;
using ZenleLin.Models;

namespace ZenleLin.Core.ViewModels
{
    public class LoginViewModel : QuaralinViewModel
    {
        #region Constructor(s) and Finalizer

        public LoginViewModel()
        {
            // The request is created once here and, with a private setter, never replaced in this
            // class, so bindings fill its UserId and Password in place.
            AuthorizationModel = new AuthorizationModel.Request();
        }

        #endregion

        #region Properties

        public AuthorizationModel.Request AuthorizationModel { get; private set; }
        #endregion

        #region Methods
        /// <summary>
        /// As async void, this cannot be awaited, so LoginCommand returns before the login
        /// finishes.
        /// </summary>
        public async void DoLogin()
        {
            // Both missing-field errors are gathered first, so an empty user ID and an empty
            // password appear together in one popup and no network call is made.
            var errorFields = new List<ValidationError>();
            if (string.IsNullOrEmpty(AuthorizationModel.UserId)) {
                errorFields.Add(ValidationError.Create(ValidationError.ErrorTypes.Error, LanguageResources.Login_UserIDMissing));
            }
            if (string.IsNullOrEmpty(AuthorizationModel.Password)) {
                errorFields.Add(ValidationError.Create(ValidationError.ErrorTypes.Error, LanguageResources.Login_PasswordMissing));
            }
            if (errorFields.Count > 0) {
                Popups.ShowValidationErrors(errorFields);
                return;
            }

            await PerformNetworkOperation(async ()=>{
                var result = await Authorization.Authorize(AuthorizationModel.UserId, AuthorizationModel.Password, true);
                if (result != null && result.Authorized)
                {
                    DropThisFromBackStack = true;
                    // Site selection opens with a SITE_SWITCHER launch argument set to true.
                    ShowViewModel<SiteSelectionViewModel>(BoolLaunchArg.Create("SITE_SWITCHER", true));
                }
                else if (result != null && !result.Authorized)
                {
                    // An empty or null server message falls back to the failure text plus the user
                    // ID, e.g. user "jdoe" gives the failure text followed by " jdoe".
                    var message = (string.IsNullOrEmpty(result.Message)) ? $"{LanguageResources.Common_LoginFailure} {AuthorizationModel.UserId}" : result.Message;
                    // With a '|' the message splits into a prompt and a URL: for "Renew?|target",
                    // "Renew?" is confirmed and "target" opened only on yes. Any further parts are
                    // ignored, and a message without '|' shows whole.
                    var splitValue = message.Split('|');
                    if (splitValue.Count () > 1) {
                        if (await PopupDialog.Confirm(splitValue[0])) {
                            Core.DeviceServices.Services.Networking.OpenURL(splitValue[1]);
                        }
                    } else {
                        PopupDialog.ShowPopup(AppInfo.GetAppName (), message);
                    }
                }
                else
                {
                    // A null result has no message, so only the default text is shown.
                    var message = $"{LanguageResources.Common_LoginFailure} {AuthorizationModel.UserId}";
                    PopupDialog.ShowPopup(AppInfo.GetAppName(), message);
                }
            });
        }

        public override void Start()
        {
            base.Start();
        }

        public async Task ForgotPassword() {
            var errorFields = new List<ValidationError>();
            if (string.IsNullOrEmpty(AuthorizationModel.UserId)) {
                errorFields.Add(ValidationError.Create(ValidationError.ErrorTypes.Error, LanguageResources.Login_UserIDMissing));
            }
            if (errorFields.Count > 0) {
                Popups.ShowValidationErrors(errorFields);
                return;
            }

            await PerformNetworkOperation(async ()=>{
                await Authorization.ForgotPassword(AuthorizationModel.UserId);
                // This popup appears only after the ForgotPassword call returns without throwing.
                PopupDialog.ShowPopup( AppInfo.GetAppName(), LanguageResources.Login_SendingPassword);
            });
        }

        public void ShowAboutScreen() {
            ShowViewModel<AboutViewModel>();
        }

        public void PasswordEntered() {
            // This only hides the keyboard and does not start a login.
            HideKeyboard();
        }
        #endregion

        #region Command Bindings
        /// <summary>
        /// Expression-bodied getters build a new MvxCommand on every read.
        /// </summary>
        public IMvxCommand LoginCommand => new MvxCommand(() => {
            DoLogin();
        });

        /// <summary>
        /// The async lambda becomes async void, so the command cannot await ForgotPassword for its
        /// caller.
        /// </summary>
        public IMvxCommand ForgotPasswordCommand => new MvxCommand(async () => {
            await ForgotPassword();
        });

        public IMvxCommand ShowAboutSectionCommand => new MvxCommand(() => {
            ShowAboutScreen();
        });

        public IMvxCommand PasswordEnteredCommand => new MvxCommand(() => {
            PasswordEntered();
        });
        #endregion
    }
}
