/*
 * Row value contract with the same members as the label contract: string value, result-set
 * binding, binding parameter, visibility and foreground color.
 */
using ZenleLin.Core.DeviceServices;

namespace ZenleLin.Core.Rows
{
    public interface IQuaralinRowValue
    {
        string Value { get; set; }
        void Bind(IDbResultSet rs);
        string BindingParameter { get; set; }
        bool IsVisible { get; set; }
        /// <summary>
        /// Qualified with AppServices because only DeviceServices is imported here.
        /// </summary>
        void SetForeground(AppServices.Color color);
    }
}
