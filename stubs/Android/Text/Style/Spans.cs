// Stand-in for Android.Text.Style.StyleSpan and TypefaceSpan (Mono.Android): spans that set a style or a typeface
// family on the paint of the text they cover.
using Android.Graphics;

namespace Android.Text.Style
{
    public class StyleSpan : Java.Lang.Object
    {
        public StyleSpan(TypefaceStyle style)
        {
            Style = style;
        }

        public TypefaceStyle Style { get; }
    }

    public class TypefaceSpan : Java.Lang.Object
    {
        public TypefaceSpan(string family)
        {
            Family = family;
        }

        public string Family { get; }

        public virtual void UpdateDrawState(TextPaint ds)
        {
            Apply(ds);
        }

        public virtual void UpdateMeasureState(TextPaint paint)
        {
            Apply(paint);
        }

        void Apply(Paint paint)
        {
            var style = paint.Typeface == null ? TypefaceStyle.Normal : paint.Typeface.Style;
            paint.SetTypeface(Typeface.Create(Family, style));
        }
    }
}
