/*
 * Outcomes a simulated barcode scan can produce; IPopupDialog.SimulateScan takes one of these.
 */
namespace ZenleLin.Core.DeviceServices
{
	public enum BarCodeSimulationType
	{
		Unable, Cancel, Scan
	}
}
