/*
 * One menu entry with a caption, enabled and visible flags, a free Tag and a tap command.
 */
using System;

namespace ZenleLin.Core.Elements
{
    public interface IQuaralinMenuItem
    {
        String Caption { get; set; }

        Boolean Enabled { get; set; }

        Boolean IsVisible { get; set; }

        Object Tag { get; set; }

        MvvmCross.Core.ViewModels.IMvxCommand TapCommand { get; set; }
    }
}
