/*
 * Describes a text label with fixed styling, literal or bound text and colour, a line limit, and a
 * height query used for layout.
 */
namespace ZenleLin.Core.Controls
{
    using AppServices;
    using static AppServices.StyleManager;
    public interface IQuaralinLabel : IQuaralinControl
    {
        Color Color { get; set; }
        
        AppFonts Font { get; set; }

        AppFontFamily FontFamily { get; set; }

        string Text { get; set; }

        TextAlignment TextAlignment { get; set; }

        string BindingProperty { get; set; }

        int MaxLines { get; set; }

        string ForegroundColorBindingProperty { get; set; }

        /// <summary>
        /// Returns the height the label needs when laid out in a cell of the given width, so a row
        /// can be sized before it is drawn.
        /// </summary>
        double CalculateHeight(double cellWidth);
    }
}
