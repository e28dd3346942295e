// The device's camera scanner, for the hardware scanner (IBarcodeScanner) and the camera scanner
// (ICameraBarcodeScanner) alike.
//
// ScanNow opens the scanner screen, which is outside the app: an intent with action SCAN_ACTION (extras
// PROMPT_MESSAGE: the title and texts set on the scanner; UNABLE_BUTTON: the "unable to scan" button text, when
// that button is offered), started for a result from the current QuaralinDialogViewController. The task completes
// when that screen answers:
//   Result.Ok with the extra SCAN_RESULT (the code read)      -> BarcodeResult.Text
//   Result.Ok without SCAN_RESULT (the "unable to scan" button) -> BarcodeResult.IsUnable
//   Result.Canceled (the back key)                             -> BarcodeResult.IsCancelled
// On the stand-in device the device program is that screen: the pending scan is the latest entry of
// Android.StandIn.Screen.ExternalRequests whose Intent.Action is BarcodeScanner.SCAN_ACTION, and a scanned code
// is handed over with request.Answer(Result.Ok, new Intent().PutExtra(BarcodeScanner.SCAN_RESULT, code)).
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using ZenleLin.Core.Android.Views;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Resources;

namespace ZenleLin.Core.Android.DeviceServices
{
    public class BarcodeScanner : IBarcodeScanner, ICameraBarcodeScanner
    {
        #region Constants

        public const string SCAN_ACTION = "com.google.zxing.client.android.SCAN";
        public const string SCAN_RESULT = "SCAN_RESULT";
        public const string PROMPT_MESSAGE = "PROMPT_MESSAGE";
        public const string UNABLE_BUTTON = "UNABLE_BUTTON";
        public const int SCAN_REQUEST_CODE = 915;

        #endregion

        #region Fields

        private TaskCompletionSource<BarcodeResult> _pendingScan;

        #endregion

        #region Events

        public event EventHandler LostAccess;
        public event EventHandler Connected;
        public event EventHandler Connecting;
        public event EventHandler Disconnected;
        public event EventHandler<string> BarcodeScanned;
        public event EventHandler TriggerButtonPressed;
        public event EventHandler TriggerButtonReleased;

        #endregion

        #region Properties

        public bool HasBarcodeScanner
        {
            get { return true; }
        }

        public string Title { get; set; }
        public string TopText { get; set; }
        public string TopText2 { get; set; }
        public string TopText3 { get; set; }
        public string BottomText { get; set; }

        public string ScannerType
        {
            get { return "Camera"; }
        }

        public string ScannerFirmware
        {
            get { return LanguageResources.Common_NA; }
        }

        #endregion

        #region Scanning

        public Task<BarcodeResult> ScanNow(bool isUnableVisible = true, string unableButtonText = null, bool buildZxingControl = false)
        {
            var scan = new TaskCompletionSource<BarcodeResult>();
            var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity as QuaralinDialogViewController;
            if (activity == null)
            {
                scan.SetResult(new BarcodeResult { IsCancelled = true });
                return scan.Task;
            }
            _pendingScan = scan;

            var intent = new Intent(SCAN_ACTION);
            var prompt = new[] { Title, TopText, TopText2, TopText3, BottomText }.Where(t => !string.IsNullOrEmpty(t));
            intent.PutExtra(PROMPT_MESSAGE, string.Join(Environment.NewLine, prompt));
            if (isUnableVisible)
            {
                intent.PutExtra(UNABLE_BUTTON, unableButtonText ?? LanguageResources.Barcode_Unable);
            }

            EventHandler<QuaralinDialogViewController.ActivityResultEventArgs> answered = null;
            answered = (sender, e) =>
            {
                if (e.RequestCode != SCAN_REQUEST_CODE)
                {
                    return;
                }
                activity.ActivityResultEvent -= answered;
                var text = e.Data?.GetStringExtra(SCAN_RESULT);
                scan.TrySetResult(new BarcodeResult
                {
                    IsCancelled = e.ResultCode != Result.Ok,
                    IsUnable = e.ResultCode == Result.Ok && text == null,
                    Text = text
                });
            };
            activity.ActivityResultEvent += answered;
            activity.StartActivityForResult(intent, SCAN_REQUEST_CODE);
            return scan.Task;
        }

        public void CancelScan()
        {
            _pendingScan?.TrySetResult(new BarcodeResult { IsCancelled = true });
        }

        /// <summary>
        /// The camera reads only while the scanner screen is open: there is nothing to pause or resume.
        /// </summary>
        public void PauseScanning()
        {
        }

        public void ResumeScanning()
        {
        }

        public Task<bool> IsReady()
        {
            return Task.FromResult(true);
        }

        public Task<bool> Init()
        {
            return Task.FromResult(true);
        }

        public bool RequestAccess()
        {
            return true;
        }

        #endregion
    }
}
