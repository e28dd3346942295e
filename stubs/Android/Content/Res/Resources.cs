// Stand-in for Android.Content.Res.Resources (Mono.Android): the device's display metrics and drawables by resource
// id (a drawable remembers its id; its ToString names it, e.g. "drawable/NavArrow").
using System;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Device = new Resources();

        Resources()
        {
            DisplayMetrics = new DisplayMetrics();
        }

        public DisplayMetrics DisplayMetrics { get; }

        public Drawable GetDrawable(int id)
        {
            if (id == 0)
            {
                throw new ArgumentException("Resource ID #0x0 not found", nameof(id));
            }
            return new Drawable(id);
        }
    }
}
