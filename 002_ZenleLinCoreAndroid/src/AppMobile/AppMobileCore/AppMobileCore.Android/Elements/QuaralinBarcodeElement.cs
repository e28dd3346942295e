/*
 * Holds barcode-scanning state for a view element built on the shared Element base, created
 * against the application context. BeginCapture and EndCapture flip a single ready flag, and
 * ScanEnabled reads that flag and writes to it through those two methods. Value, NoScannerImage
 * and the display flags are plain storage. The MvvmCross command properties are only stored here
 * for callers to assign, and nothing in this class invokes them.
 */
using Android.Content;
using Android.Widget;
using Android.Graphics.Drawables;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Elements;
using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.Android.Elements
{
    public class QuaralinBarcodeElement : Element, IQuaralinBarcodeElement
    {
        string _barcodeValue;
        /// <summary>
        /// Starts false, so scanning is off until BeginCapture runs or ScanEnabled is set to true.
        /// </summary>
        bool _ready = false;
        string _noScannerImage = "BarcodeDisabled";

        public QuaralinBarcodeElement()
			: base(global::Android.App.Application.Context)
        { 
        }

        public MvxCommand<string> BarcodeScanned { get; set; }
        public MvxCommand BarcodeFailed { get; set; }

        public string Value
        {
            get { return _barcodeValue; }
            set { _barcodeValue = value; }
        }

        public void BeginCapture()
        {
            _ready = true;
        }

        public void EndCapture()
        {
            _ready = false;
        }

        public bool ScanEnabled
        {
            get { return _ready; }
            set
            {
                if (value)
                    BeginCapture();
                else
                    EndCapture();
            }
        }

        public string NoScannerImage
        {
            get
            {
                return _noScannerImage;
            }
            set
            {
                _noScannerImage = value;
            }
        }

        public MvxCommand CustomUIShownCommand { get; set; }

        public MvxCommand CustomUIHiddenCommand { get; set; }

        public MvxCommand ShowBarcodeScanner { get; set; }

        public bool ShouldDisableUI
        {
            get;
            set;
        }

		public MvxCommand<string> SearchNowCommand
		{ get; set; }

		public bool SearchButtonVisible
		{ get; set; }
    }
}
