// Stand-in for Android.Text.SpannableString, SpannableStringBuilder and SpanTypes (Mono.Android): text with the spans
// (typeface, style) set on ranges of it; setting a span outside the text throws, as on Android.
using System;
using System.Collections.Generic;
using Java.Lang;

namespace Android.Text
{
    public enum SpanTypes
    {
        ExclusiveInclusive = 34
    }

    public class SpannableString : Java.Lang.Object, ICharSequence
    {
        readonly string _text;
        readonly SpanList _spans = new SpanList();

        public SpannableString(string source)
        {
            _text = source ?? string.Empty;
        }

        public int Length()
        {
            return _text.Length;
        }

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            _spans.Set(_text, what, start, end, flags);
        }

        public override string ToString()
        {
            return _text;
        }
    }

    public class SpannableStringBuilder : SpannableString
    {
        public SpannableStringBuilder(string text) : base(text)
        {
        }
    }

    internal sealed class SpanList
    {
        readonly List<Tuple<Java.Lang.Object, int, int, SpanTypes>> _spans = new List<Tuple<Java.Lang.Object, int, int, SpanTypes>>();

        internal void Set(string text, Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end < start || end > text.Length)
            {
                // This throws a .NET IndexOutOfRangeException, whereas Android throws Java's
                // IndexOutOfBoundsException for the same out-of-range span.
                throw new IndexOutOfRangeException("setSpan (" + start + " ... " + end + ") is outside the text of length " + text.Length);
            }
            _spans.RemoveAll(s => s.Item1 == what);
            _spans.Add(Tuple.Create(what, start, end, flags));
        }
    }
}
