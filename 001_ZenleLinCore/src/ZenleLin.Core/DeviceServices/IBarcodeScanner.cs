/*
 * Describes the device barcode scanner. Connection events and trigger press and release events
 * report hardware state, and scanned text is pushed through BarcodeScanned. ScanNow instead awaits
 * a single BarcodeResult and can be cancelled with CancelScan. The title and text properties hold
 * display strings, and PauseScanning and ResumeScanning suspend and restart scanning.
 */
using System;
using System.Threading.Tasks;

namespace ZenleLin.Core.DeviceServices
{
    public interface IBarcodeScanner
    {
        event EventHandler LostAccess;
        event EventHandler Connected;
        event EventHandler Connecting;
        event EventHandler Disconnected;

        event EventHandler<String> BarcodeScanned;
        event EventHandler TriggerButtonPressed;
        event EventHandler TriggerButtonReleased;

        bool HasBarcodeScanner { get; }

        Task<BarcodeResult> ScanNow(bool isUnableVisible = true, string unableButtonText = null, bool buildZxingControl = false);

        void CancelScan();

        Task<Boolean> IsReady();

        Task<Boolean> Init();

        Boolean RequestAccess();

        String Title { get; set; }
        String TopText { get; set; }
        String TopText2 { get; set; }
        String TopText3 { get; set; }
        String BottomText { get; set; }

        void PauseScanning();
        void ResumeScanning();

        String ScannerType { get; }
        String ScannerFirmware { get; } 
    }
}
