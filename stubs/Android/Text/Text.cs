// Stand-in for Android.Text (Mono.Android): input types, text-changed event data, TextUtils.TruncateAt and TextPaint.
using System;
using System.Collections.Generic;
using Android.Graphics;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        ClassText = 0x1,
        ClassNumber = 0x2,
        TextVariationPassword = 0x80,
        NumberFlagSigned = 0x1000,
        NumberFlagDecimal = 0x2000,
        TextFlagCapWords = 0x2000,
        TextFlagAutoCorrect = 0x8000,
        MaskFlags = 0xfff000
    }

    public class TextChangedEventArgs : EventArgs
    {
        internal TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
        {
            Text = text;
            Start = start;
            BeforeCount = beforeCount;
            AfterCount = afterCount;
        }

        public IEnumerable<char> Text { get; }

        public int Start { get; }

        public int BeforeCount { get; }

        public int AfterCount { get; }
    }

    public static class TextUtils
    {
        /// <summary>
        /// Only End is defined here; Android also has Start (0), Middle (1) and Marquee (3).
        /// </summary>
        public enum TruncateAt
        {
            End = 2
        }
    }

    public class TextPaint : Paint
    {
    }
}
