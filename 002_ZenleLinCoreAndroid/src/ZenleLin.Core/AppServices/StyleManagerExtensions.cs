/*
 * Converts layout values between dp and device pixels using the display density, which is read on
 * each call. It also maps style colours to Android colours and gives the dp size of each app font.
 */
using System;

namespace ZenleLin.Core.AppServices
{
    /// <summary>
    /// The style manager's sizes, colours and fonts in Android terms: sizes in dp scaled to pixels of the device
    /// and back, colours as Android colours, font sizes in dp.
    /// </summary>
    public static class StyleManagerExtensions
    {
        #region Sizes

        public static int Scaled(this int value)
        {
            return Scaled((double)value);
        }

        public static int Scaled(this double value)
        {
            // Rounds to the nearest pixel using .NET's default round-to-even rule. At density 1.5,
            // 15 dp is 22.5 and becomes 22, while 17 dp is 25.5 and becomes 26.
            return (int)Math.Round(value * Density);
        }

        public static double ScaleBack(this int value)
        {
            // Float division, so pixels come back as fractional dp: 22 px at density 1.5 is about
            // 14.67.
            return value / Density;
        }

        private static float Density
        {
            get { return global::Android.App.Application.Context.Resources.DisplayMetrics.Density; }
        }

        #endregion

        #region Colours

        public static global::Android.Graphics.Color ToAndroid(this Color color)
        {
            return new global::Android.Graphics.Color(color.R, color.G, color.B, color.A);
        }

        #endregion

        #region Fonts

        public static float FontSize(this StyleManager.AppFonts font)
        {
            switch (font)
            {
                case StyleManager.AppFonts.XXLarge:
                    return 28f;
                case StyleManager.AppFonts.XLarge:
                    return 24f;
                case StyleManager.AppFonts.Large:
                    return 20f;
                case StyleManager.AppFonts.Small:
                    return 14f;
                case StyleManager.AppFonts.XSmall:
                    return 12f;
                case StyleManager.AppFonts.XXSmall:
                    return 10f;
                default:
                    // Any font not listed above gets 16.
                    return 16f;
            }
        }

        #endregion
    }
}
