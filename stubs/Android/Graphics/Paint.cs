// Stand-in for Android.Graphics.Paint, PaintFlags, Typeface and TypefaceStyle (Mono.Android): value holders.
namespace Android.Graphics
{
    public class Paint : Java.Lang.Object
    {
        #region Constructors

        public Paint()
            : this(default(PaintFlags))
        {
        }

        public Paint(PaintFlags flags)
        {
            Flags = flags;
            TextSize = 12f;
            // Android's own Paint starts with a null typeface, unlike this stub, which starts with
            // Typeface.Default.
            Typeface = Typeface.Default;
        }

        #endregion

        #region State

        public Color Color { get; set; }

        public PaintFlags Flags { get; set; }

        public float StrokeWidth { get; set; }

        public float TextSize { get; set; }

        public Typeface Typeface { get; private set; }

        internal Style PaintStyle { get; private set; }

        #endregion

        #region Methods

        public void SetStyle(Style style)
        {
            PaintStyle = style;
        }

        public Typeface SetTypeface(Typeface typeface)
        {
            Typeface = typeface;
            return typeface;
        }

        #endregion

        /// <summary>
        /// Android's Paint.Style also has Stroke and FillAndStroke, which this stub lacks.
        /// </summary>
        public enum Style
        {
            Fill = 0
        }
    }

    [System.Flags]
    public enum PaintFlags
    {
        AntiAlias = 1
    }

    public class Typeface : Java.Lang.Object
    {
        #region Fields

        readonly string _familyName;

        #endregion

        #region Constructors

        Typeface(string familyName, TypefaceStyle style)
        {
            _familyName = familyName;
            Style = style;
        }

        #endregion

        #region Typefaces

        public static Typeface Default { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);

        public static Typeface DefaultBold { get; } = new Typeface("sans-serif", TypefaceStyle.Bold);

        public static Typeface Create(string familyName, TypefaceStyle style)
        {
            return new Typeface(familyName ?? "sans-serif", style);
        }

        internal static Typeface Create(Typeface family, TypefaceStyle style)
        {
            return new Typeface(family?._familyName ?? "sans-serif", style);
        }

        #endregion

        #region State

        public TypefaceStyle Style { get; }

        public override string ToString()
        {
            return _familyName + (Style == TypefaceStyle.Bold ? " bold" : string.Empty);
        }

        #endregion
    }

    /// <summary>
    /// Android also defines Italic (2) and BoldItalic (3), which this stub lacks.
    /// </summary>
    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1
    }
}
