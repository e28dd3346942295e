/*
 * Scanner for devices without a barcode reader. It reports no scanner; Init and IsReady complete
 * with false; cancel, pause and resume do nothing; and the scanner type and firmware come from
 * language resources. ScanNow and RequestAccess throw, so callers must check HasBarcodeScanner or
 * IsReady first.
 */
using System;
using System.Threading.Tasks;
using ZenleLin.Core.Resources;

namespace ZenleLin.Core.DeviceServices
{
    public class NoBarcodeScanner : IBarcodeScanner, ICameraBarcodeScanner
    {
        public NoBarcodeScanner() { }

        public bool HasBarcodeScanner
        {
            get { return false; }
        }

        public Task<BarcodeResult> ScanNow(bool isUnableVisible = true, string unableButtonText = null, bool buildZxingControl = false)
        {
            throw new NotSupportedException("No barcode scanner available.");
        }

        public string Title { get; set; }
        public string TopText { get; set; }
        public string TopText2 { get; set; }
        public string TopText3 { get; set; }
        public string BottomText { get; set; }

        public void CancelScan()
        {
        }

        public Task<bool> IsReady()
        {
            // StartNew queues the false result on the thread pool instead of returning an already
            // completed task; awaiting callers still get false.
            return Task<bool>.Factory.StartNew(() => false);
        }

        public Task<bool> Init()
        {
            return Task<bool>.Factory.StartNew(() => false);
        }

        /// <summary>
        /// This class never raises any of these events, so handlers attached here never run.
        /// </summary>
        public event EventHandler TriggerButtonPressed;
        public event EventHandler LostAccess;
        public event EventHandler TriggerButtonReleased;
        public event EventHandler Connected;
        public event EventHandler Disconnected;
        public event EventHandler Connecting;
        public event EventHandler<string> BarcodeScanned;

        public bool RequestAccess()
        {
            throw new Exception("unsupported bar code reader, place check for access before using.");
        }

        public void PauseScanning()
        {
        }

        public void ResumeScanning()
        {
        }

        public string ScannerType
        {
            get { return LanguageResources.Common_None; }
        }

        public string ScannerFirmware
        {
            get { return LanguageResources.Common_NA; }
        }
    }
}
