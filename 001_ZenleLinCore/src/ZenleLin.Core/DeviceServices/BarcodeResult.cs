/*
 * Outcome of a scan: the decoded text, or flags for a cancelled or failed scan, plus an error
 * message.
 */
namespace ZenleLin.Core.DeviceServices
{
    public class BarcodeResult
    {
        public BarcodeResult() { }

        public bool IsCancelled { get; set; }
        public bool IsUnable { get; set; }
        public string Text { get; set; }
        public string ErrorMessage { get; set; }
    }
}
