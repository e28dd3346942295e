/*
 * Describes a row control's position and size as settable double values.
 */
namespace ZenleLin.Core.Rows
{
    public interface IQuaralinRowControl 
    {
        double Top { get; set; }
        double Left { get; set; }
        double Width { get; set; }
        double Height { get; set; }
    }
}
