// Stand-in for Android.Graphics.Drawables.Shapes.RoundRectShape (Mono.Android): a value holder.
using Android.Graphics;

namespace Android.Graphics.Drawables.Shapes
{
    public class RoundRectShape : Java.Lang.Object
    {
        /// <summary>
        /// No check here; Android throws when a radii array holds fewer than eight values.
        /// </summary>
        public RoundRectShape(float[] outerRadii, RectF inset, float[] innerRadii)
        {
            OuterRadii = outerRadii;
            Inset = inset;
            InnerRadii = innerRadii;
        }

        internal float[] OuterRadii { get; }

        internal RectF Inset { get; }

        internal float[] InnerRadii { get; }
    }
}
