using ZenleLin.Core.DeviceServices;
using MvvmCross.Platform;

namespace ZenleLin.Core
{
    public class Common
    {
      public const string STR_Core_ServiceAddress = "QuaralinCore.svc"; // WCF-service address where we expose the data
      public const string STR_WorkOrder_ServiceAddress = "workorders.svc"; // WCF-service address where we expose the data
      public const string STR_Inventory_ServiceAddress = "Inventory.svc"; // WCF-service address where we expose the data
    }
}
