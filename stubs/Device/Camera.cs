// Stand-in for the phone's camera used as a barcode scanner: the device command "scan CODE" shows CODE to it; and for
// the camera and gallery apps: the device command "photo" answers the latest picture request with a blank picture.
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

        /// <summary>Answers the latest picture request sent outside (camera: the picture is written where the request
        /// asks; gallery: a picture file in the phone's storage is picked) with a blank 1x1 PNG; true when there was one.</summary>
        public static bool AnswerPhotoRequest()
        {
            var requests = Screen.ExternalRequests;
            for (int i = requests.Count - 1; i >= 0; i--)
            {
                var intent = requests[i].Intent;
                var output = intent.Action == Android.Provider.MediaStore.ActionImageCapture ? intent.Extras?.Get(Android.Provider.MediaStore.ExtraOutput) as Android.Net.Uri : null;
                if (output == null && intent.Action != Intent.ActionGetContent)
                {
                    continue;
                }
                var path = output != null ? output.Path : System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                    "sdcard", "Pictures", "photo_" + DateTime.Now.Ticks + ".png");
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                System.IO.File.WriteAllBytes(path, Convert.FromBase64String(BlankPicture));
                requests[i].Answer(Result.Ok, output != null ? new Intent() : new Intent { Data = Android.Net.Uri.Parse("file://" + path) });
                return true;
            }
            return false;
        }

        const string BlankPicture = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC";

        #endregion
    }
}
