/*
 * Builds the styled passage for the listening screen from the text in str. The text is cut into
 * lines, and its distinct non-numeric words are collected into words2. Each whole-word occurrence
 * gets a clickable span, colored by whether the word is in the known list, the don't-know list or
 * neither. ssLight is a second copy that carries only background colors, for words that are not
 * known. The one-word methods re-span a single word later, and every method finds positions in str
 * through FindWordIndex and FindWordIndex2, so the span strings must hold exactly the text of str.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Speech.Tts;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Media;
using Android.Content;

namespace English_Course
{
    public partial class GameListen : Activity, TextToSpeech.IOnInitListener, MediaPlayer.IOnCompletionListener
    {
        public void LoadText()
        {
            // Everything below reads str straight after this call, so LoadMyText has to leave the
            // passage in it.
            LoadMyText();
            // Literal backslash-n text and <p> or </p> tags also count as breaks, and empty pieces
            // are dropped, so maxSen counts only non-empty lines.
            Texts = str.Split(new string[]{ "\r\n",@"\r\n", "\n", @"\n","<p>","</p>" }, StringSplitOptions.RemoveEmptyEntries);
            maxSen = Texts.Length;
            ss = new SpannableString(str);
            string[] separators = { ",", ".", "!", "?", ";", ":", " " };
            // Words are split on fewer characters than FindWordIndex treats as boundaries, so a
            // token such as well-known or a quoted word stays whole.
            String[] subStrings = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            // The foreach walks the array it started with, so reassigning subStrings inside is
            // harmless; each visit to an all-digit token such as 42 removes one copy of it.
            foreach (string st in subStrings)
            {
                Boolean b = st.All(Char.IsDigit);
                if (b == true)
                {
                    List<string> listString = new List<string>(subStrings);
                    listString.Remove(st);
                    subStrings = listString.ToArray();
                }
            }
            subStrings = subStrings.Distinct().ToArray();
            words2 = subStrings.ToArray();
            int inx = 0;
            int index = 0;
            // A word counts as known or don't-know if the list holds it exactly or in lowercase,
            // so The matches a stored the; known words get an empty color, don't-know words
            // #e5e1f5, and others backColor.
            for (int i0 = 0; i0 < words2.Length; i0++) {
                GameListen.MyClickableSpan me;
                if (myBoxKnow.Contains(words2[i0]))
                {
                    me = new MyClickableSpan(this, words2[i0], "");
                }
                else if (myBoxKnow.Contains(words2[i0].ToLower()))
                {
                    me = new MyClickableSpan(this, words2[i0], "");
                }
                else if (myBoxDontKnow.Contains(words2[i0]))
                {
                    me = new MyClickableSpan(this, words2[i0], "#e5e1f5");
                }
                else if (myBoxDontKnow.Contains(words2[i0].ToLower()))
                {
                    me = new MyClickableSpan(this, words2[i0], "#e5e1f5");
                }
                else
                {
                    me = new MyClickableSpan(this, words2[i0], backColor);
                    // Recorded once per distinct token here, not again for its later occurrences.
                    myBoxNewWords.Add(words2[i0].ToLower());
                }
                // When the word has no whole-word match, inx is -1 and SetSpan rejects the range;
                // the empty catch then skips this word and the loop goes on to the next.
                try
                {
                    inx = FindWordIndex(str, words2[i0]);
                    ss.SetSpan(me, inx, inx + words2[i0].Length, SpanTypes.ExclusiveExclusive);
                    index = FindWordIndex2(str, words2[i0], inx + 1);
                    // A new span object is built for every occurrence because setting a span that
                    // is already attached only moves it to the new range.
                    while (index != -1)
                    {
                        if (myBoxKnow.Contains(words2[i0]))
                        {
                            me = new MyClickableSpan(this, words2[i0], "");
                        }
                        else if (myBoxKnow.Contains(words2[i0].ToLower()))
                        {
                            me = new MyClickableSpan(this, words2[i0], "");
                        }
                        else if (myBoxDontKnow.Contains(words2[i0]))
                        {
                            me = new MyClickableSpan(this, words2[i0], "#e5e1f5");
                        }
                        else if (myBoxDontKnow.Contains(words2[i0].ToLower()))
                        {
                            me = new MyClickableSpan(this, words2[i0], "#e5e1f5");
                        }
                        else
                        {
                            me = new MyClickableSpan(this, words2[i0], backColor);
                        }
                        ss.SetSpan(me, index, index + words2[i0].Length, SpanTypes.ExclusiveExclusive);
                        inx = index;
                        index = FindWordIndex2(str, words2[i0], inx + 1);
                    }
                } catch { }
            }
            // Runs last because it reuses words2 and the color lists as they stand now.
            LoadTextLight();
        }

        public void LoadTextLight()
        {
            ssLight = new SpannableString(str);
            foreach (string e in words2)
            {
                // Known words get no highlight at all in the light copy.
                if (myBoxKnow.Contains(e) || myBoxKnow.Contains(e.ToLower()))
                {
                    continue;
                }
                string bgColor = (myBoxDontKnow.Contains(e) || myBoxDontKnow.Contains(e.ToLower())) ? "#e5e1f5" : backColor;
                int index = FindWordIndex(str, e);
                while (index != -1)
                {
                    ssLight.SetSpan(new BackgroundColorSpan(Color.ParseColor(bgColor)), index, index + e.Length, SpanTypes.ExclusiveExclusive);
                    index = FindWordIndex2(str, e, index + 1);
                }
            }
        }

        /// <summary>
        /// Positions are searched in this.str but applied to sp, so sp must have the same text; if
        /// the word has no whole-word match, nothing is changed and the view is not touched.
        /// </summary>
        public void ClickableOneWord(SpannableString sp, String word, String bgColor)
        {
            int index = 0;
            index = FindWordIndex(this.str, word);
            if (index == -1)
            {
                return;
            }
            else
            {
                var me = new GameListen.MyClickableSpan(this, word, bgColor);
                sp.SetSpan(me, index, index + word.Length, SpanTypes.ExclusiveExclusive);
            }
            var index2 = FindWordIndex2(this.str, word, index + 1);
            while (index2 != -1)
            {
                var me = new GameListen.MyClickableSpan(this, word, bgColor);
                sp.SetSpan(me, index2, index2 + word.Length, SpanTypes.ExclusiveExclusive);
                index2 = FindWordIndex2(this.str, word, index2 + 1);
                if (index2 == -1)
                {
                    break;
                }
            }
            // When knowblue is set, sp still gains the spans but txt keeps showing its current
            // text.
            if (!this.knowblue)
            {
                this.txt.SetText(sp, TextView.BufferType.Spannable);
                // LinkMovementMethod is what lets the TextView pass taps to the clickable spans.
                this.txt.MovementMethod = LinkMovementMethod.Instance;
            }
        }

        /// <summary>
        /// Same placement as the overload above, but each span also gets a foreground color, and
        /// txt is always refreshed.
        /// </summary>
        public void ClickableOneWord(SpannableString sp, String word, String bgColor, String forColor)
        {
            int index2;
            int index = index2 = 0;
            index = FindWordIndex(this.str, word);
            if (index == -1)
            {
                return;
            }
            else
            {
                var me = new GameListen.MyClickableSpan(this, word, bgColor, forColor);
                sp.SetSpan(me, index, index + word.Length, SpanTypes.ExclusiveExclusive);
            }
            index2 = FindWordIndex2(this.str, word, index + 1);
            while (index2 != -1)
            {
                var me = new GameListen.MyClickableSpan(this, word, bgColor, forColor);
                sp.SetSpan(me, index2, index2 + word.Length, SpanTypes.ExclusiveExclusive);
                index2 = FindWordIndex2(this.str, word, index2 + 1);
                if (index2 == -1)
                {
                    break;
                }
            }
            this.txt.SetText(sp, TextView.BufferType.Spannable);
            this.txt.MovementMethod = LinkMovementMethod.Instance;
        }

        /// <summary>
        /// Adds background spans to ssLight on top of any already there; it neither removes old
        /// spans nor refreshes the view.
        /// </summary>
        public void SpanableLightOneWord(String word, String bgColor)
        {
            int index2;
            int index = index2 = 0;
            index = this.FindWordIndex(this.str, word);
            if (index == -1)
            {
                return;
            }
            else
            {
                this.ssLight.SetSpan(new BackgroundColorSpan(Color.ParseColor(bgColor)), index, index + word.Length, SpanTypes.ExclusiveExclusive);
            }
            index2 = this.FindWordIndex2(this.str, word, index + 1);
            while (index2 != -1)
            {
                this.ssLight.SetSpan(new BackgroundColorSpan(Color.ParseColor(bgColor)), index2, index2 + word.Length, SpanTypes.ExclusiveExclusive);
                index2 = this.FindWordIndex2(this.str, word, index2 + 1);
                if (index2 == -1)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the first case-sensitive hit of word whose neighbors on both sides are boundary
        /// characters, or -1 if there is none. For example, in "category cat" with word cat, the
        /// hit at 0 is followed by e and rejected; the hit at 9 has a space before it and the end
        /// of the text after it, so the method returns 9.
        /// </summary>
        public int FindWordIndex(String text, String word)
        {
            String[] s = { " ", ",", ".", "!", "?", ";", "\"", ":", "%", "\'", "’", "(", ")", "<", ">", "/", "-", "∞", "/", "$", "@", "“", "”","\t","\n","\r" };
            int index = text.IndexOf(word);
            while (index != -1)
            {
                String substring;
                // The start and the end of the text count as a space, so a word at either edge can
                // still match.
                if (index == 0)
                {
                    substring = " ";
                }
                else
                {
                    substring = text.Substring((index - 1), 1);
                }
                String substring2;
                if ((index + word.Length) < text.Length)
                {
                    substring2 = text.Substring((index + word.Length), 1);
                }
                else
                {
                    substring2 = " ";
                }
                // Checks the character after the hit first, and the one before only when the one
                // after is a boundary.
                for (int i = 0; i < s.Length; i++)
                {
                    if (substring2 == s[i])
                    {
                        for (int j = 0; j < s.Length; j++)
                        {
                            if (substring == s[j])
                            {
                                return index;
                            }
                        }
                    }
                }
                // The search resumes one character past the rejected hit, so overlapping
                // occurrences are also tried.
                index = text.IndexOf(word, index + 1);
            }
            return -1;
        }
    }
}
