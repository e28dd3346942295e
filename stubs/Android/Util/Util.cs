// Stand-in for Android.Util (Mono.Android): units, attribute sets, the log, the display metrics of the device
// (720 x 1280 pixels at density 2) and dimension conversion.

namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2
    }

    public interface IAttributeSet
    {
    }

    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            System.Diagnostics.Debug.WriteLine("D/" + tag + ": " + msg);
            return 0;
        }
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public DisplayMetrics()
        {
            // Android's constructor leaves these at zero until they are filled; here each instance
            // starts as a 720 by 1280 screen at density 2.
            Density = 2f;
            ScaledDensity = 2f;
            WidthPixels = 720;
            HeightPixels = 1280;
        }

        public float Density { get; set; }

        public float ScaledDensity { get; set; }

        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip:
                    return value * metrics.Density;
                case ComplexUnitType.Sp:
                    return value * metrics.ScaledDensity;
                default:
                    return value;
            }
        }
    }
}
