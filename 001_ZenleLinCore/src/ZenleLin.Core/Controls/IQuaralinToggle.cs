/*
 * Describes an on/off control whose CheckStateChanged event carries a Boolean argument, with a
 * binding name and Tag.
 */
using System;

namespace ZenleLin.Core.Controls
{
    public interface IQuaralinToggle : IQuaralinControl
    {
        event EventHandler<Boolean> CheckStateChanged;

        Boolean Value { get; set; }

        String BindingProperty { get; set; }

        Object Tag { get; set; }
    }
}
