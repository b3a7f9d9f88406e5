// Stand-in for Android.Text, Android.Text.Style, Android.Text.Method, Android.Text.Format, Android.Text.Util
// (Mono.Android): spannable text keeps its spans; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Graphics;

namespace Android.Text
{
    [Flags]
    public enum SpanTypes
    {
        ExclusiveExclusive = 33
    }

    public class SpannableString : Java.Lang.Object, Java.Lang.ICharSequence
    {
        readonly string text;
        readonly List<Span> spans = new List<Span>();

        public SpannableString(string source)
        {
            text = source;
        }

        internal IReadOnlyList<Span> Spans => spans;

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > text.Length || start > end)
            {
                throw new Java.Lang.IndexOutOfBoundsException("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
            }
            spans.RemoveAll(s => s.What == what);
            spans.Add(new Span(what, start, end, flags));
        }

        public override string ToString()
        {
            return text;
        }

        internal sealed class Span
        {
            internal Span(Java.Lang.Object what, int start, int end, SpanTypes flags)
            {
                What = what;
                Start = start;
                End = end;
                Flags = flags;
            }

            internal Java.Lang.Object What { get; }

            internal int Start { get; }

            internal int End { get; }

            internal SpanTypes Flags { get; }
        }
    }

    public class TextPaint : Paint
    {
        public int BgColor { get; set; }

        public bool UnderlineText { get; set; }
    }

    public class TextChangedEventArgs : EventArgs
    {
        /// <summary>
        /// start, before and after are dropped here; Mono.Android also exposes them as Start,
        /// BeforeCount and AfterCount.
        /// </summary>
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
        }

        public IEnumerable<char> Text { get; }
    }

    public interface IInputFilter
    {
    }

    // EditText keeps at most Max characters.
    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max)
        {
            Max = max;
        }

        public int Max { get; }
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
    }

    public abstract class ClickableSpan : CharacterStyle
    {
        public abstract void OnClick(Android.Views.View widget);

        // Links look like links: the link colour and an underline.
        public virtual void UpdateDrawState(TextPaint ds)
        {
            // A fixed colour here; Android sets the paint's LinkColor, which comes from the theme.
            ds.Color = new Color(unchecked((int)0xFF0000EE));
            ds.UnderlineText = true;
        }
    }

    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(int color)
        {
            ForegroundColor = color;
        }

        internal int ForegroundColor { get; }
    }

    public class BackgroundColorSpan : CharacterStyle
    {
        public BackgroundColorSpan(int color)
        {
            BackgroundColor = color;
        }

        internal int BackgroundColor { get; }
    }

    public class StyleSpan : CharacterStyle
    {
        public StyleSpan(TypefaceStyle style)
        {
            Style = style;
        }

        internal TypefaceStyle Style { get; }
    }

    public class TtsSpan : Java.Lang.Object
    {
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod
    {
    }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}

namespace Android.Text.Format
{
    public class DateUtils : Java.Lang.Object
    {
    }
}

namespace Android.Text.Util
{
    /// <summary>
    /// There is no AddLinks here, so nothing in a text becomes a link as Android's Linkify would
    /// make it.
    /// </summary>
    public class Linkify : Java.Lang.Object
    {
    }
}
