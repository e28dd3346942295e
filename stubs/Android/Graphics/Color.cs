// Stand-in for Android.Graphics.Color (Mono.Android): an ARGB colour value; converts to the int the Android API takes.
namespace Android.Graphics
{
    public struct Color
    {
        #region Fields

        readonly int _argb;

        #endregion

        #region Constructors

        public Color(int argb)
        {
            _argb = argb;
        }

        public Color(int r, int g, int b)
            : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            _argb = ((a & 0xFF) << 24) | ((r & 0xFF) << 16) | ((g & 0xFF) << 8) | (b & 0xFF);
        }

        #endregion

        #region Named colours

        /// <summary>
        /// Mono.Android's Color defines many more named colours than the seven this stub has.
        /// </summary>
        public static Color Black
        {
            get { return new Color(0, 0, 0); }
        }

        public static Color DarkGray
        {
            get { return new Color(0xA9, 0xA9, 0xA9); }
        }

        public static Color LightGray
        {
            get { return new Color(0xD3, 0xD3, 0xD3); }
        }

        public static Color Red
        {
            get { return new Color(0xFF, 0, 0); }
        }

        public static Color Silver
        {
            get { return new Color(0xC0, 0xC0, 0xC0); }
        }

        public static Color Transparent
        {
            get { return new Color(0xFF, 0xFF, 0xFF, 0); }
        }

        public static Color White
        {
            get { return new Color(0xFF, 0xFF, 0xFF); }
        }

        #endregion

        #region Components

        public byte A
        {
            get { return (byte)(_argb >> 24); }
        }

        public byte R
        {
            get { return (byte)(_argb >> 16); }
        }

        public byte G
        {
            get { return (byte)(_argb >> 8); }
        }

        public byte B
        {
            get { return (byte)_argb; }
        }

        public int ToArgb()
        {
            return _argb;
        }

        public static implicit operator int(Color color)
        {
            return color._argb;
        }

        public override string ToString()
        {
            return "#" + _argb.ToString("X8");
        }

        #endregion
    }
}
