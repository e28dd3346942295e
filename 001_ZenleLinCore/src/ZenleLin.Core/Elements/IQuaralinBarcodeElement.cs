/*
 * Form element that wraps barcode scanning. MvvmCross commands report a scanned string, a failure,
 * a search request, the scanner request and custom UI shown or hidden. BeginCapture and EndCapture
 * bracket capture, and flags control scanning, UI disabling and the search button.
 */
using System;

namespace ZenleLin.Core.Elements
{
    using MvvmCross.Core.ViewModels;

    public interface IQuaralinBarcodeElement : IQuaralinElement
    {
        MvxCommand<string> BarcodeScanned {get;set;}

        String Value { get; set; }

        MvxCommand BarcodeFailed { get; set; }

        String NoScannerImage { get; set; }

        MvxCommand ShowBarcodeScanner { get; set; }

        MvxCommand CustomUIShownCommand { get; set; }

        MvxCommand CustomUIHiddenCommand { get; set; }

        void BeginCapture();

        void EndCapture();

        Boolean ScanEnabled { get; set; }

        Boolean ShouldDisableUI { get; set; }

        MvxCommand<String> SearchNowCommand { get; set; }

        Boolean SearchButtonVisible { get; set; }
    }
}
