/*
 * Row toggle contract: a boolean value that can be bound from a database result set, cleared or
 * set, shown or hidden and recoloured.
 */
using ZenleLin.Core.AppServices;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Rows.Common;
using ZenleLin.Models;
using Newtonsoft.Json;
using System;

namespace ZenleLin.Core.Rows
{
    public interface IQuaralinRowToggle
    {
        /// <summary>
        /// Untyped data attached to the toggle.
        /// </summary>
        object ItemData { get; set; }
        /// <summary>
        /// Raised with a bool argument when the toggle state changes.
        /// </summary>
        event EventHandler<bool> ToggleStateChanged;
        bool Value { get; set; }
        void Bind(IDbResultSet rs);
        string BindingParameter { get; set; }
        bool IsVisible { get; set; }
        void SetForeground(Color color);
        void Clear();
        void Set();
    }
}
