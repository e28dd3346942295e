// Stand-in for Android.Widget.ImageView and ImageButton (Mono.Android): an image view keeps what it shows (a resource
// drawable, a drawable or a bitmap; Drawable.ToString names it), its colour filter and scale type.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Widget
{
    public class ImageView : View
    {
        internal Color? _colorFilter;
        internal ScaleType _scaleType = ScaleType.FitCenter;

        public ImageView(Context context)
            : base(context)
        {
        }

        /// <summary>What the view shows, or null.</summary>
        public Drawable Drawable { get; private set; }

        public void SetColorFilter(Color color)
        {
            _colorFilter = color;
        }

        public void SetImageBitmap(Bitmap bm)
        {
            Drawable = bm == null ? null : new BitmapDrawable(bm);
        }

        public void SetImageDrawable(Drawable drawable)
        {
            Drawable = drawable;
        }

        public void SetImageResource(int resId)
        {
            Drawable = resId == 0 ? null : Resources.GetDrawable(resId);
        }

        public void SetScaleType(ScaleType scaleType)
        {
            _scaleType = scaleType;
        }

        public enum ScaleType
        {
            FitCenter = 3,
            CenterCrop = 6
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context)
            : base(context)
        {
            Clickable = true;
            Focusable = true;
        }
    }
}
