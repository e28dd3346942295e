/*
 * A text span that puts the given Typeface on the paint when text is measured and again when it is
 * drawn, so spanned text is laid out and rendered in that font. The family string only goes to the
 * base TypefaceSpan.
 */
using Android.Graphics;
using Android.Text.Style;

namespace ZenleLin.Core.Android.Controls
{
	public class CustomTypefaceSpan : TypefaceSpan
	{
		Typeface newType;
		public CustomTypefaceSpan(string family, Typeface type) : base(family)
		{
			newType = type;
		}

		public override void UpdateDrawState(global::Android.Text.TextPaint ds)
		{
			ApplyCustomTypeFace(ds, newType);
		}

		public override void UpdateMeasureState(global::Android.Text.TextPaint paint)
		{
			ApplyCustomTypeFace(paint, newType);
		}

		private static void ApplyCustomTypeFace(Paint paint, Typeface tf)
		{
			paint.SetTypeface(tf);
		}
	}
}
