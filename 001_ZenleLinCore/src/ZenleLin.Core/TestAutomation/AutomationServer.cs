/*
 * Resolves the registered IAutomationServer from the MvvmCross container on each read.
 */
using MvvmCross.Platform;

namespace ZenleLin.Core.TestAutomation
{
    public class AutomationServer
    {
        public static IAutomationServer Instance
        {
            get { return Mvx.Resolve<IAutomationServer>(); }
        }
    }
}
