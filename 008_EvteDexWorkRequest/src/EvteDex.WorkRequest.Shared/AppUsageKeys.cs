/*
 * Supplies a fixed key string to any consumer of IAppUsageKeys through its ApplicationUsageKey
 * property.
 */
using ZenleLin.Core.AppServices;

namespace EvteDex.WorkRequest.AppServices
{
    public class XamarinInsightsUsageKeys : IAppUsageKeys
    {
        public string ApplicationUsageKey
        {
            get { return "YOUR_XAMARIN_INSIGHTS_API_KEY"; }
        }
    }
}
