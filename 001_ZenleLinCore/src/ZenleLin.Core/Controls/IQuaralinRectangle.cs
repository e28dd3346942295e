/*
 * Describes a filled rectangle with separate horizontal and vertical corner radii and a fixed or
 * bound background colour.
 */
namespace ZenleLin.Core.Controls {
    using AppServices;

    public interface IQuaralinRectangle : IQuaralinControl
    {
          double CornerRadiusX { get; set; }
          double CornerRadiusY { get; set; }
          Color BackgroundColor { get; set; }
          string BackgroundColorBindingProperty { get; set; }
    }
}
