// Stand-in for Android.Text.Layout and StaticLayout (Mono.Android): breaks the text into lines within the width the
// way Android does (at spaces, a too long word within itself, and at each newline), measuring each character as half
// the text size wide (an average glyph) and each line as the font's ascent plus descent high (1.17 the text size).
using System;
using System.Collections.Generic;

namespace Android.Text
{
    public abstract class Layout : Java.Lang.Object
    {
        // Start offset of each line, then the text's length.
        protected readonly List<int> lineStarts = new List<int>();

        protected int lineHeight;

        public int LineCount => lineStarts.Count - 1;

        public int Height => LineCount * lineHeight;

        public int GetLineStart(int line)
        {
            return lineStarts[line];
        }

        public int GetLineEnd(int line)
        {
            return lineStarts[line + 1];
        }

        public enum Alignment
        {
            AlignNormal = 0,
            AlignOpposite = 1,
            AlignCenter = 2
        }
    }

    public class StaticLayout : Layout
    {
        public StaticLayout(string source, TextPaint paint, int width, Alignment align, float spacingmult, float spacingadd, bool includepad)
        {
            float charWidth = paint.TextSize * 0.5f;
            lineHeight = (int)Math.Round(Math.Ceiling(paint.TextSize * 1.17f) * spacingmult + spacingadd);
            string text = source ?? "";
            int start = 0;
            lineStarts.Add(0);
            while (start < text.Length)
            {
                int end = BreakLine(text, start, Math.Max(1, (int)(width / charWidth)));
                lineStarts.Add(end);
                start = end;
            }
            if (text.Length == 0 || text[text.Length - 1] == '\n')
            {
                // An empty last line (as after a final newline) still counts.
                lineStarts.Add(text.Length);
            }
        }

        // The end of the line that starts at start and holds at most maxChars visible characters.
        static int BreakLine(string text, int start, int maxChars)
        {
            int lastBreak = -1;
            int i = start;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == '\n')
                {
                    return i + 1;
                }
                if (c == ' ')
                {
                    // Spaces hang at the end of a line.
                    while (i < text.Length && text[i] == ' ')
                    {
                        i++;
                    }
                    lastBreak = i;
                    continue;
                }
                if (i - start >= maxChars)
                {
                    return lastBreak > start ? lastBreak : i;
                }
                i++;
            }
            return text.Length;
        }
    }
}
