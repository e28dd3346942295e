/*
 * Builds a full-width dialog in code that asks the current user to re-enter a password and checks
 * it against the authorization service. The constructor assembles a vertical layout holding a
 * title, a password field and a row of OK and Cancel buttons. OnCreate installs that layout, and
 * Show widens the window before display. OK runs AttemptLogin, which shows a popup for every
 * outcome and raises PasswordChanged only on success, while Cancel raises Cancelled; the dialog
 * never dismisses itself, so subscribers decide when to close it.
 */
using Android.App;
using Android.Widget;
using ZenleLin.Core.AppServices;
using Android.Runtime;
using static ZenleLin.Core.DeviceServices.Services;
using ZenleLin.Core.Resources;
using System;
using ZenleLin.Core.Services;
using ZenleLin.Core.Models;

namespace ZenleLin.Core.Android.DeviceServices
{
    public class UpdatePasswordDialog : Dialog
    {
        private TextView _title;
        private EditText _passwordEditor;
        private Button _ok;
        private Button _cancel;

        /// <summary>
        /// Root view of the dialog; it is built in the constructor and handed to SetContentView in
        /// OnCreate, so it must be complete before the dialog is first shown.
        /// </summary>
        public LinearLayout _container;

        public UpdatePasswordDialog(Activity activity)
            : base(activity)
        {
            _container = new LinearLayout(Application.Context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent)
            };

            _container.SetMinimumWidth(300.Scaled());
            _container.SetBackgroundColor(StyleManager.Instance.ColorBackground.ToAndroid());
            _container.Orientation = Orientation.Vertical;

            var buttonContainer = new LinearLayout(Application.Context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent)
                {
                    BottomMargin = 10.Scaled()
                }
            };

            _title = new TextView(Application.Context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent)
                {
                    TopMargin = 5.Scaled(),
                    LeftMargin = 10.Scaled(),
                    BottomMargin = 5.Scaled(),
                    RightMargin = 10.Scaled()
                }
            };

            _title.SetTextColor(StyleManager.Instance.ColorHeaderTitle.ToAndroid());
            _title.Gravity = global::Android.Views.GravityFlags.Center;

            // The password field has a fixed height of 30 passed through Scaled() rather than
            // wrapping its content, and its text is aligned to the top.
            _passwordEditor = new EditText(Application.Context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 30.Scaled())
                {
                    TopMargin = 5.Scaled(),
                    LeftMargin = 10.Scaled(),
                    BottomMargin = 5.Scaled(),
                    RightMargin = 10.Scaled()
                },
                Gravity = global::Android.Views.GravityFlags.Top
            };

            _passwordEditor.SetBackgroundResource(ZenleLin.Core.Android.Resource.Drawable.EditTextBackground);
            _passwordEditor.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());

            // Zero width with weight 0.5 on both buttons makes them split the row's width equally,
            // whatever the length of their labels.
            _ok = new Button(Application.Context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(0, LinearLayout.LayoutParams.WrapContent, 0.5f)
                {
                    TopMargin = 2.Scaled(),
                    BottomMargin = 2.Scaled(),
                    LeftMargin = 10.Scaled(),
                    RightMargin = 5.Scaled(),
                }
            };

            _ok.Click += _ok_Click;

            _cancel = new Button(Application.Context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(0, LinearLayout.LayoutParams.WrapContent, 0.5f)
                {
                    TopMargin = 2.Scaled(),
                    BottomMargin = 2.Scaled(),
                    LeftMargin = 5.Scaled(),
                    RightMargin = 10.Scaled(),
                }
            };

            _cancel.Click += _cancel_Click;

            // The OK button shows the login button label; pressing it runs an authorization call.
            _ok.Text = LanguageResources.Login_Login_Btn;
            _cancel.Text = LanguageResources.Common_Cancel;

            buttonContainer.AddView(_ok);
            buttonContainer.AddView(_cancel);

            _container.AddView(_title);
            _container.AddView(_passwordEditor);
            _container.AddView(buttonContainer);
        }

        public event EventHandler PasswordChanged;
        public event EventHandler Cancelled;

        /// <summary>
        /// Sends the current user's name and the typed password to Authorization.Authorize. Success
        /// needs a non-null response with Authorized true, so a null response and a false flag both
        /// show the invalid-password popup. Any exception is caught and shown as a server-contact
        /// error, and in that case PasswordChanged is not raised.
        /// </summary>
        async void AttemptLogin()
        {
            try
            {
                var response = await Authorization.Authorize(AppContext.Current.User.UserName, _passwordEditor.Text, false);

                if (response != null && response.Authorized == true)
                {
                    ZenleLin.Core.DeviceServices.Services.PopupDialog.ShowPopup(LanguageResources.Login_UpdatedPassword);

                    // The null check covers the case of no subscribers; the event is raised with
                    // null args.
                    if (PasswordChanged != null)
                    {
                        PasswordChanged(this, null);
                    }
                }
                else
                {
                    ZenleLin.Core.DeviceServices.Services.PopupDialog.ShowPopup(LanguageResources.Login_PasswordEnterAValidPassword);
                }
            }
            catch (Exception e)
            {
                ZenleLin.Core.DeviceServices.Services.PopupDialog.ShowPopup(LanguageResources.Common_ErrorContactingServer);
            }
        }
        protected override void OnCreate(global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(_container);
        }

        /// <summary>
        /// Hides Dialog.Show so the window width is set to match its parent before showing; this
        /// applies only when callers hold this type, not a Dialog reference.
        /// </summary>
        public new void Show()
        {
            var windowParameters = Window.Attributes;
            windowParameters.Width = LinearLayout.LayoutParams.MatchParent;
            Window.Attributes = windowParameters;

            base.Show();
        }

        /// <summary>
        /// Starts the login attempt without awaiting it; the outcome arrives later through popups
        /// and PasswordChanged.
        /// </summary>
        void _ok_Click(object sender, EventArgs e)
        {
            AttemptLogin();
        }

        /// <summary>
        /// Only raises Cancelled; hiding or dismissing the dialog is left to subscribers.
        /// </summary>
        void _cancel_Click(object sender, EventArgs e)
        {
            if (Cancelled != null)
            {
                Cancelled(this, null);
            }
        }
    }
}
