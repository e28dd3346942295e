// Stand-in for Android.Text.Layout and StaticLayout (Mono.Android): nothing is drawn, so a static layout estimates its
// height: the text wrapped at word boundaries to the width, with glyphs half the text size wide, lines 1.17 text sizes high.
using System;

namespace Android.Text
{
    public abstract class Layout : Java.Lang.Object
    {
        public abstract int Height { get; }

        public enum Alignment
        {
            AlignNormal = 0
        }
    }

    public class StaticLayout : Layout
    {
        #region Fields

        readonly int _height;

        #endregion

        #region Constructors

        /// <summary>
        /// The alignment and includepad arguments are ignored, so no font padding is added as
        /// Android adds it when includepad is true; "hello world" at width 100 and text size 20
        /// gives 2 lines, 47 pixels high.
        /// </summary>
        public StaticLayout(string source, TextPaint paint, int width, Alignment align, float spacingmult, float spacingadd, bool includepad)
        {
            float textSize = paint == null ? 12f : paint.TextSize;
            int perLine = Math.Max(1, (int)(width / Math.Max(1f, textSize * 0.5f)));
            int lines = 0;
            foreach (var paragraph in (source ?? string.Empty).Split('\n'))
            {
                int length = 0;
                int paragraphLines = 1;
                foreach (var word in paragraph.Split(' '))
                {
                    int needed = length == 0 ? word.Length : length + 1 + word.Length;
                    if (needed <= perLine)
                    {
                        length = needed;
                        continue;
                    }
                    paragraphLines += length == 0 ? 0 : 1;
                    paragraphLines += (word.Length - 1) / perLine;
                    length = word.Length % perLine == 0 ? perLine : word.Length % perLine;
                }
                lines += paragraphLines;
            }
            _height = (int)Math.Ceiling(lines * (textSize * 1.17f * spacingmult + spacingadd));
        }

        #endregion

        #region State

        public override int Height
        {
            get { return _height; }
        }

        #endregion
    }
}
