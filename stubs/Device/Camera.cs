// Stand-in for the phone's camera used as a barcode scanner: the device command "scan CODE" shows CODE to it.
//
// The hook is Camera.ScanHandler, called on the main thread with the code; it returns true when something took it.
// By default it answers the latest request the app sent outside for a scan, as the ZXing "Barcode Scanner" app does:
// an Intent with the action ScanAction started for a result is answered with Result.Ok and the code in the extra
// ScanResultExtra (the app reads it in OnActivityResult). An app-side camera scanner that waits in another way sets
// its own handler at start, e.g. Camera.ScanHandler = code => scanner.Deliver(code).
using System;
using Android.App;
using Android.Content;
using Android.StandIn;

namespace Device
{
    public static class Camera
    {
        #region Constants

        /// <summary>The action of a scan request sent outside the app.</summary>
        public const string ScanAction = "com.google.zxing.client.android.SCAN";

        /// <summary>The extra of the answer that holds the scanned text.</summary>
        public const string ScanResultExtra = "SCAN_RESULT";

        #endregion

        #region Hook

        /// <summary>Hands a scanned code to the app (on the main thread); true when something took it.</summary>
        public static Func<string, bool> ScanHandler { get; set; } = AnswerScanRequest;

        static bool AnswerScanRequest(string code)
        {
            var requests = Screen.ExternalRequests;
            for (int i = requests.Count - 1; i >= 0; i--)
            {
                if (requests[i].Intent.Action == ScanAction)
                {
                    requests[i].Answer(Result.Ok, new Intent().PutExtra(ScanResultExtra, code));
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
