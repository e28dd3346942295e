/*
 * Describes an image control whose picture is given directly, by name, or by binding-property
 * names, with a Tapped event, a Clickable flag and a free Tag.
 */
using System;

namespace ZenleLin.Core.Controls
{
    using DeviceServices;

    public interface IQuaralinImage : IQuaralinControl
    {
        event EventHandler Tapped;

        object Tag { get; set; }

        string ImageName { get; set; }
        string ImageNameBindingProperty { get; set; }
        string VisibilityBindingProperty { get; set; }

        bool Clickable { get; set; }

        IQuaralinPicture Picture { get; set; }
    }
}
