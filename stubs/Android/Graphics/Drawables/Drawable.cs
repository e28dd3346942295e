// Stand-in for Android.Graphics.Drawables.Drawable and GradientDrawable (Mono.Android): value holders. A drawable loaded
// from the resources keeps its resource id; ToString tells what a drawable shows ("drawable/NavArrow", "color #FFFFFFFF",
// "gradient #FF... #FF...", "bitmap 640x480") for a device program that prints the screen.
using System;
using Android.Graphics;
using Android.StandIn;

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        #region Fields

        readonly int _resourceId;

        #endregion

        #region Constructors

        protected Drawable()
        {
            Alpha = 255;
        }

        internal Drawable(int resourceId)
            : this()
        {
            _resourceId = resourceId;
        }

        #endregion

        #region State

        public int Alpha { get; private set; }

        /// <summary>
        /// In Android, SetAlpha is abstract on Drawable and each subclass decides what it keeps;
        /// every drawable here records the value as given, unchecked.
        /// </summary>
        public virtual void SetAlpha(int alpha)
        {
            Alpha = alpha;
        }

        public override string ToString()
        {
            return ResourceNames.Describe(_resourceId);
        }

        #endregion
    }

    public class GradientDrawable : Drawable
    {
        #region Fields

        readonly int[] _colors;
        internal float _cornerRadius;
        internal int _strokeWidth;
        internal Color _strokeColor;

        #endregion

        #region Constructors

        public GradientDrawable(Orientation orientation, int[] colors)
        {
            GradientOrientation = orientation;
            _colors = colors ?? new int[0];
        }

        #endregion

        #region State

        internal Orientation GradientOrientation { get; }

        public void SetCornerRadius(float radius)
        {
            _cornerRadius = radius;
        }

        public void SetStroke(int width, Color color)
        {
            _strokeWidth = width;
            _strokeColor = color;
        }

        public override string ToString()
        {
            return "gradient " + string.Join(" ", Array.ConvertAll(_colors, c => new Color(c).ToString()));
        }

        #endregion

        public enum Orientation
        {
            TopBottom = 0
        }
    }

    /// <summary>What View.SetBackgroundColor sets.</summary>
    internal sealed class ColorDrawable : Drawable
    {
        readonly Color _color;

        internal ColorDrawable(Color color)
        {
            _color = color;
        }

        public override string ToString()
        {
            return "color " + _color;
        }
    }

    /// <summary>What ImageView.SetImageBitmap shows.</summary>
    internal sealed class BitmapDrawable : Drawable
    {
        readonly Bitmap _bitmap;

        internal BitmapDrawable(Bitmap bitmap)
        {
            _bitmap = bitmap;
        }

        public override string ToString()
        {
            return _bitmap.ToString();
        }
    }
}
