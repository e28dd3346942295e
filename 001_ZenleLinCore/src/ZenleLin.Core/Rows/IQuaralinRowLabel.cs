/*
 * Row label contract exposing a text value and visibility, filled from a database result set and
 * tinted by a foreground color.
 */
using ZenleLin.Core.AppServices;
using ZenleLin.Core.DeviceServices;

namespace ZenleLin.Core.Rows
{
    public interface IQuaralinRowLabel
    {
        string Value { get; set; }
        bool IsVisible { get; set; }
        void Bind(IDbResultSet obj);
        string BindingParameter { get; set; }
        void SetForeground(Color color);
    }
}
