using System.Threading.Tasks;

namespace ZenleLin.Core.DeviceServices
{
    /// <summary>
    /// A scanner that reads codes with the device camera.
    /// </summary>
    public interface ICameraBarcodeScanner
    {
        bool HasBarcodeScanner { get; }

        Task<BarcodeResult> ScanNow(bool isUnableVisible = true, string unableButtonText = null, bool buildZxingControl = false);
    }
}
