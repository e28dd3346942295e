/*
 * Multi-line text part with a read-only Height, a settable MaxHeight and a HeightChanged event
 * carrying a float. Bind takes a database result set, and SetForeground recolours the text.
 */
using ZenleLin.Core.AppServices;
using ZenleLin.Core.DeviceServices;
using System;

namespace ZenleLin.Core.Rows
{
    public interface IQuaralinMultiLineText
    {
        event EventHandler<float> HeightChanged;
        
        float Height { get; }
        
        float MaxHeight { get; set; }

        string Value { get; set; }

        bool IsVisible { get; set; }

        string BindingParameter { get; set; }
        
        void Bind(IDbResultSet obj);

        void SetForeground(Color color);
    }
}
