/*
 * Horizontal text placement in a label; Left is the zero default value.
 */
namespace ZenleLin.Core.Controls
{
    public enum TextAlignment
    {
        Left,
        Center,
        Right
    }
}
