/*
 * Shows alerts, menus, confirmations, notes and password dialogs, and starts barcode scans, on the
 * activity MvvmCross reports as current top. Each method that returns a task creates a
 * TaskCompletionSource, and the dialog's button or event callbacks complete it, so awaiting
 * callers resume only when the user responds. Several callbacks also call SetListEnabled(true) on
 * the top activity when it is a QuaralinDialogViewController. Busy and hide-busy requests are not
 * dialogs; they are published as BusyMessage instances on the MvvmCross messenger for whatever
 * subscribes.
 */
using System;
using ZenleLin.Core.DeviceServices;
using Android.App;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Text;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Plugins.Messenger;
using ZenleLin.Core.Helpers;
using System.Collections.Generic;
using System.Linq;
using ZenleLin.Models;
using System.Text;
using static ZenleLin.Core.AppServices.Services;
using ZenleLin.Core.Android.Views;

using ZenleLin.Core.Resources;


namespace ZenleLin.Core.Android.DeviceServices
{
	public class PopupDialog : IPopupDialog
    {
        
        public PopupDialog()
        {
            

        }
		

        public void ShowNetworkErrorMessage()
        {
			ShowPopup(AppInfo.GetAppName(), LanguageResources.Common_NoConnectivity);
        }

        /// <summary>
        /// Posts the work to the main looper, so the alert is built and shown on the UI thread
        /// whatever thread calls this. It returns before the dialog appears.
        /// </summary>
        public void ShowPopup(string title, string message)
        {
            using (var h = new Handler(Looper.MainLooper))
            {
				h.Post(() =>
				{
					var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
					AlertDialog.Builder builder = new AlertDialog.Builder(activity);
					builder.SetTitle(title);
					builder.SetPositiveButton(LanguageResources.Common_OK, (a, e) => { });
					builder.SetMessage(message);
					builder.Create().Show();
				});
            }
        }

        public void ShowPopup(string message)
        {
			ShowPopup(AppInfo.GetAppName(), message);
        }

        public Task<MenuItem> ShowMenu(string title, List<MenuItem> menuItems)
        {
            return ShowMenu(title, string.Empty, menuItems);
        }


        /// <summary>
        /// Completes with the tapped MenuItem, or with null when Cancel is pressed. An empty prompt
        /// leaves out the message line.
        /// </summary>
        public Task<MenuItem> ShowMenu(string title, string prompt, List<MenuItem> menuItems)
        {
            var tcs = new TaskCompletionSource<MenuItem>();

			var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

			AlertDialog.Builder builder = new AlertDialog.Builder(activity);
			builder.SetTitle(title);
            if(!(string.IsNullOrEmpty(prompt)))
            {
                builder.SetMessage(prompt);

            }
			// The captions array keeps the order of menuItems, so args.Which maps straight back:
			// with items [A, B], tapping the second caption gives Which = 1 and returns B.
			var options = menuItems.Select(itm => itm.Caption).ToArray();
            builder.SetItems(options, (sndr, args) => 
            {
                tcs.SetResult(menuItems[args.Which]);
            }

							);
            builder.SetNegativeButton(LanguageResources.Common_Cancel, (a,e) => { tcs.TrySetResult(null); });
            builder.Create().Show();
			


            return tcs.Task;
        }

        /// <summary>
        /// Publishes a Busy message with the given text; subscribers to BusyMessage decide how to
        /// display it.
        /// </summary>
        public void ShowBusyCursor(string busyMessage)
        {
            var messenger = Mvx.Resolve<IMvxMessenger>();
            messenger.Publish(new BusyMessage(this) { Action = BusyMessage.ActionTypes.Busy, Message = busyMessage });
        }

        public void HideBusyCursor()
        {
            var messenger = Mvx.Resolve<IMvxMessenger>();
            messenger.Publish(new BusyMessage(this) { Action = BusyMessage.ActionTypes.HideBusy});
        }

        public async Task ShowPopupAsync( string message)
        {
            await ShowPopupAsync(AppInfo.GetAppName(), message);
        }
        /// <summary>
        /// Completes with true for Yes and false for No. Both buttons re-enable the list on a
        /// QuaralinDialogViewController top activity.
        /// </summary>
        public Task<bool> Confirm(string prompt)
        {
            var tcs = new TaskCompletionSource<bool>();

			var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

			AlertDialog.Builder builder = new AlertDialog.Builder(activity);
            builder.SetMessage(prompt);
            builder.SetPositiveButton(LanguageResources.Common_Yes, (a, e) => { tcs.SetResult(true);
                var current = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity as QuaralinDialogViewController;
                if (current != null)
                {
                    current.SetListEnabled(true);
                }

            });
            builder.SetNegativeButton(LanguageResources.Common_No, (a, e) => { tcs.SetResult(false);
                
                var current = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity as QuaralinDialogViewController;
                if (current != null)
                {
                    current.SetListEnabled(true);
                }
            });
            builder.Create().Show();

            return tcs.Task;
        }

        /// <summary>
        /// Shows a header line followed by one line per error message. An empty list shows the
        /// header alone.
        /// </summary>
        public void ShowValidationErrors(List<ValidationError> errs)
        {
            var sb = new StringBuilder();

            sb.AppendLine(LanguageResources.Common_CorrectErrors);

            foreach(var v in errs)
            {
                sb.AppendLine(v.ErrorMessage);
            }

            ShowPopup(sb.ToString());
        }

        public void NavigateToLink(string link)
        {

        }

        /// <summary>
        /// The returned task completes only when OK is pressed, which also re-enables the list on a
        /// QuaralinDialogViewController top activity.
        /// </summary>
        public Task ShowPopupAsync(string title, string message)
        {
            var tcs = new TaskCompletionSource<bool>();

			var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

			AlertDialog.Builder builder = new AlertDialog.Builder(activity);
			builder.SetMessage(message);
			builder.SetTitle(title);
            builder.SetPositiveButton(LanguageResources.Common_OK, (a, e) => { tcs.SetResult(true);
				var current = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity as QuaralinDialogViewController;
				if (current != null)
				{
					current.SetListEnabled(true);
				}

			});
			builder.Create().Show();

            return tcs.Task;
        }


		/// <summary>
		/// Copies the title and the four text lines onto the container's IBarcodeScanner and runs
		/// ScanNow with a ZXing control built, returning its result task.
		/// </summary>
		public Task<BarcodeResult> ShowScanner(string title = "", string topText = "", string topText2 = "", string topText3 = "", string bottomText = "")
		{
		    var scanner = Mvx.Resolve<IBarcodeScanner> ();
		    scanner.Title = title;
		    scanner.TopText = topText;
		    scanner.TopText2 = topText2;
		    scanner.TopText3 = topText3;
		    scanner.BottomText = bottomText;

		    return scanner.ScanNow (buildZxingControl: true);
		}

        /// <summary>
        /// OK completes with the edited text. Cancel completes with defaultNotes unchanged and
        /// re-enables the list on a QuaralinDialogViewController top activity. Both paths dismiss
        /// the dialog first.
        /// </summary>
        public Task<string> GetNotesAsync(string title, string help, string defaultNotes)
        {
            var tcs = new TaskCompletionSource<string>();
            var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

            var dialog = new PopupNotesDialog(activity);
            dialog.SetTitle(title);
            dialog.HelpText = help;
            dialog.Contents = defaultNotes;
            dialog.OkClicked += (sndr, args) => { dialog.Dismiss(); tcs.SetResult(dialog.Contents); };
            dialog.CancelledClicked += (sndr, args) => { dialog.Dismiss(); tcs.SetResult(defaultNotes);
                var current = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity as QuaralinDialogViewController;
                if (current != null)
                {
                    current.SetListEnabled(true);
                }
            };

            dialog.Show();
            
            return tcs.Task;
        }

        /// <summary>
        /// Completes with true when the dialog raises PasswordChanged and false when it raises
        /// Cancelled, dismissing it in both cases.
        /// </summary>
        public Task<bool> PromptForNewPassword()
        {
            var tcs = new TaskCompletionSource<bool>();
            var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

            var dialog = new UpdatePasswordDialog(activity);
            dialog.SetTitle(LanguageResources.Login_PasswordIncorrect);
            dialog.PasswordChanged += (sndr, args) => {dialog.Dismiss(); tcs.SetResult(true);};
            dialog.Cancelled += (sndr, args) => {dialog.Dismiss(); tcs.SetResult(false);};

            dialog.Show();

            return tcs.Task;
        }

        public void SimulateScan(BarCodeSimulationType type, string code = "")
        {

        }

        public void Dismiss(int option)
        {

        }

        /// <summary>
        /// Sets the title and four text lines on the resolved scanner exactly as the shorter
        /// overload does, then starts ScanNow with a ZXing control.
        /// </summary>
        public Task<BarcodeResult> ShowScanner(string title = "", string topText = "", string topText2 = "", string topText3 = "", string bottomText = "", bool isUnableVisible = true, string unableToScanText = null)
        {
            var scanner = Mvx.Resolve<IBarcodeScanner> ();
            scanner.Title = title;
            scanner.TopText = topText;
            scanner.TopText2 = topText2;
            scanner.TopText3= topText3;
            scanner.BottomText = bottomText;

            return scanner.ScanNow (buildZxingControl: true);
        }
    }
}
