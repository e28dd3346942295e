/*
 * Vertical placement options; Center is an alias that shares Middle's underlying value.
 */
namespace ZenleLin.Core.Controls
{
    public enum VerticalAlignment
    {
        Top,
        Middle,
        Bottom,
        Stretch,
        Center = Middle
    }
}
