// Stand-in for the Android.Views enumerations the code uses (Mono.Android), with Android's values.
using System;

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        CenterHorizontal = 0x1,
        Left = 0x3,
        HorizontalGravityMask = 0x7,
        Right = 0x5,
        CenterVertical = 0x10,
        Center = 0x11,
        Top = 0x30,
        Bottom = 0x50
    }

    /// <summary>
    /// Android's Invisible (4) is not defined here.
    /// </summary>
    public enum ViewStates
    {
        Visible = 0,
        Gone = 8
    }

    public enum SoftInput
    {
        StateAlwaysHidden = 3
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Mask = 0xFF
    }
}
