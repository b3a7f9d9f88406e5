/*
 * Runs the listening exam and the word popup for this activity, using text-to-speech and a media
 * player. FillRandomList builds a shuffled order of exam indices. DoExam speaks the word at the
 * chosen index. Taps on words reach DoIt, which sends them to CheckAnswer while isExam is set and
 * otherwise opens a popup. CheckAnswer walks randomnumbersQ by examCounter until ExamCount correct
 * answers have been given, then leaves exam mode. The methods share examNumber, examCounter,
 * isExam, AnsweredIndexes, player and textToSpeech, so they must run on the UI thread in the order
 * the exam flow calls them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Media;
using Android.OS;
using Android.Speech.Tts;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Util;

namespace English_Course
{
    public partial class GameListen : Activity, TextToSpeech.IOnInitListener, MediaPlayer.IOnCompletionListener
    {
        /// <summary>
        /// Finds the first whole-word match of word at or after startindex, or -1. A match counts
        /// only when both the character before it and the one after it are in Delimiters, and a
        /// text edge counts as a space. For example, with text "scat cat" and word "cat", the match
        /// at 1 is rejected because 's' comes before it. The next search finds 5, where ' ' comes
        /// before and the end of the text comes after, so the result is 5.
        /// </summary>
        public int FindWordIndex2(string text, string word, int startindex)
        {
            int result = -1;
            string preChar = string.Empty;
            string[] Delimiters = {
                " ", ",", ".", "'", "!", "?", "’", "‘", "“", "”", "’", ":", ";", "。", "，", "！", "？", "（", "）",
                "-"
            };
            string postChar = string.Empty;
            int i = text.IndexOf(word, startindex);
            if (i == -1)
                return result;

            int end = i + word.Length;
            int before = i - 1;
            if (end >= text.Length)
                postChar = " ";
            else
            {
                postChar = text.Substring(end, 1);
            }

            if (i == 0)
            {
                preChar = " ";
            }
            else
            {
                preChar = text.Substring(before, 1);
            }

            while (true)
            {
                bool isPresent = false;
                // The loop stops as soon as both neighbours are known to be delimiters; the inner
                // break only leaves the preChar scan.
                for (int k = 0; k < Delimiters.Length && !isPresent; k++)
                {
                    if (postChar == Delimiters[k])
                    {
                        for (int n = 0; n < Delimiters.Length; n++)
                        {
                            if (preChar == Delimiters[n])
                            {
                                isPresent = true;
                                break;
                            }
                        }
                    }
                }

                if (isPresent)
                {
                    result = i;
                    break;
                }

                // Searching from i + 1 rather than from end lets overlapping occurrences be tested
                // too.
                i = text.IndexOf(word, i + 1);
                if (i == -1)
                    break;

                end = i + word.Length;
                before = i - 1;
                if (end >= text.Length)
                    postChar = " ";
                else
                {
                    postChar = text.Substring(end, 1);
                }

                // No edge check is needed here, because a match found from i + 1 is at index 1 or
                // later, so before is never negative.
                preChar = text.Substring(before, 1);
            }

            return result;
        }


        public void DoExam(int randNumber)
        {
            // examNumber must be set before speaking, because CheckAnswer compares the tapped word
            // against wordsExam[examNumber].
            examNumber = randNumber;

            Say(wordsExam[randNumber]);
        }

        /// <summary>
        /// Depends on rr, which FillRandomList creates, so this must not be called before
        /// FillRandomList.
        /// </summary>
        public int RandNumber(int max)
        {
            return rr.Next(max);
        }

        /// <summary>
        /// Draws random values and keeps only unseen ones until every value in 0..max-1 is present,
        /// giving a random permutation. For example, with max 3, draws of 2, 2, 0, 1 give [2, 0,
        /// 1]. With max 0 the list is empty.
        /// </summary>
        public void FillRandomList(int max)
        {
            randomnumbersQ = new List<int>();
            rr = new System.Random();

            int randomitem = 0;
            for (int n = 0; n < max;)
            {
                randomitem = RandNumber(max);
                if (!randomnumbersQ.Contains(randomitem))
                {
                    randomnumbersQ.Add(randomitem);
                    n++;
                }
            }
        }

        public void DoIt(string w)
        {
            // While an exam runs, a tapped word is an answer, not a request for the popup.
            if (isExam)
            {
                CheckAnswer(w);
                return;
            }

            layoutInflater = (LayoutInflater) GetSystemService(Android.Content.Context.LayoutInflaterService);
            popupView = layoutInflater.Inflate(Resource.Layout.popup, null);
            // A new popup and new handlers are built on every non-exam tap. The final true makes
            // the window focusable so it takes touch input.
            popupWindow = new PopupWindow(popupView, ViewGroup.LayoutParams.FillParent,
                ViewGroup.LayoutParams.WrapContent, true);
            popupWindow.Focusable = true;
            popupWindow.AnimationStyle = Resource.Style.AnimP;
            popupWindow.OutsideTouchable = true;
            popupWindow.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable());


            var btnDismiss = (ImageButton) popupView.FindViewById(Resource.Id.imgback);


            var txtKey = (TextView) popupView.FindViewById(Resource.Id.txtkey);
            var txtTranslate = (TextView) popupView.FindViewById(Resource.Id.txtTranslate);
            var btnKnow = (Button) popupView.FindViewById(Resource.Id.btnknow);
            var btnTranslate = (Button) popupView.FindViewById(Resource.Id.btntranslate);
            var btnKnowBlue = (Button) popupView.FindViewById(Resource.Id.btnknowblue);

            // Language "0" keeps the layout's own button texts and applies the shared custom font.
            // Other languages load localized button strings instead.
            if (SplashScreen.Lang == "0")
            {
                btnKnow.Typeface = SplashScreen.font;
                btnTranslate.Typeface = SplashScreen.font;
                btnKnowBlue.Typeface = SplashScreen.font;
                txtTranslate.Typeface = SplashScreen.font;
            }
            else
            {
                btnKnow.Text = Resources.GetString(Resource.String.btnKnow);
                btnTranslate.Text = Resources.GetString(Resource.String.btnTranslate);
                btnKnowBlue.Text = Resources.GetString(Resource.String.btnKnowBlue);
            }

            txtKey.Text = w;

            RunOnUiThread(SearchTranslate);

            // Stops any current speech or playback, then reads and highlights Texts[0]. Exceptions
            // from stopping or speaking are swallowed so the popup still opens.
            void SearchTranslate()
            {
                try
                {
                    if (isplaying2)
                        textToSpeech.Stop();

                    try
                    {
                        player.Stop();
                    }
                    catch
                    {
                        
                    }
                   
                    SpeakText(true, 0);
                }
                catch (Exception err)
                {
                    
                }
            }


            btnDismiss.Click += delegate
            {
                try
                {
                    textToSpeech.Stop();
                }
                catch
                {
                    
                }

                try
                {
                    player.Stop();
                }
                catch
                {
                    
                }
              
                popupWindow.Dismiss();
            };

            // isExam is read at click time, so the spoken word and the progress step after a
            // two-second pause happen only if an exam is running then.
            btnKnow.Click += async delegate
            {
                try
                {
                    if (isExam)
                    {
                        ListenWord(w);
                        await Task.Delay(2000);
                        pBar.Progress += ProgressSeek;
                    }
                }
                catch (Exception err)
                {
                }

                popupWindow.Dismiss();
            };
            btnKnowBlue.Click += delegate
            {
                if (isExam) return;

                popupWindow.Dismiss();
            };
            popupWindow.ShowAtLocation(myrel, GravityFlags.Bottom, 0, 0);
        }

        private void CheckAnswer(string w)
        {
            // Ends as the last index among the first ExamCount words equal to w. It stays 0 when w
            // is not among them, so the penalty check then depends on AnsweredIndexes[0].
            int answerIndex = 0;
            for (int i = 0; i < ExamCount; i++)
            {
                if (wordsExam[i] == w)
                {
                    answerIndex = i;
                }
            }

            try
            {
                player.Stop();
                textToSpeech.Stop();
            }
            catch
            {
            }

            // On a correct answer, the counter, the "n / total" label, the word colour and the
            // progress bar advance, and the index is marked as answered.
            if (w == wordsExam[examNumber])
            {
                btnStart.Visibility = ViewStates.Gone;
                examCounter++;
                txtCounter.Text = examCounter.ToString() + " / " + ExamCount.ToString();
                ClickableOneWord(ssExam, w, "", "<correct-word-color>");
                pBar.Progress += ProgressSeek;
                AnsweredIndexes[examNumber] = 1;
                // After the last correct answer, the timer stops, the full text span ss and its
                // link handling are restored, the counter resets, and ReadText1Then runs on the UI
                // thread.
                if (examCounter == ExamCount)
                {
                    StopTimer();
                    Mode = "notexam";
                    txt.SetText(ss, TextView.BufferType.Spannable);
                    txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                    examCounter = 0;
                    isExam = false;
                    base.RunOnUiThread(ReadText1Then);
                    return;
                }

                // examCounter is both the number of correct answers and the position in
                // randomnumbersQ. For example, with the queue [2, 0, 1], the first correct answer
                // moves on to wordsExam[0].
                DoExam(randomnumbersQ.ElementAt(examCounter));
                return;
            }

            // A wrong tap on a word that is already answered gives no penalty. Any other wrong tap
            // adds 5 to countSeconds, marks the word with the wrong colour and speaks it.
            if (AnsweredIndexes[answerIndex] != 1)
            {
                txtTimer.SetBackgroundResource(Resource.Drawable.GameListBack2);
                txtTimer.SetPadding(40, 40, 40, 40);
                countSeconds = countSeconds + 5f;
                Toast.MakeText(this, "You missed 5seconds", ToastLength.Short).Show();
                ClickableOneWord(ssExam, w, "", "<wrong-word-color>");
                btnStart.Visibility = ViewStates.Gone;
                ListenWord(w);
            }

            // After a wrong answer the same exam word is spoken again.
            DoExam(examNumber);
        }

        public string UppercaseFirst(string s)
        {
            // Check for empty string.
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }

            // Only the first character is changed, so "hello world" becomes "Hello world".
            var a = s.ToCharArray();
            a[0] = char.ToUpper(a[0]);
            return new string(a);
        }


        public void OnInit(OperationResult status)
        {
            // Error falls back to the device locale and Success selects US English. Any other
            // status leaves the language unchanged.
            if (status == OperationResult.Error)
            {
                textToSpeech.SetLanguage(Locale.Default);
            }

            if (status == OperationResult.Success)
            {
                textToSpeech.SetLanguage(Java.Util.Locale.Us);
            }

        }


        public void SpeakText(bool speakVoice, int num)
        {
            if (this.isscroll)
            {
                this.MoveScroll();
            }

            // The emptiness check uses Texts[icounter], while the entry that is highlighted and
            // spoken is Texts[num]. An empty entry restores the full text and resets icounter to
            // 0.
            if (string.IsNullOrEmpty(Texts[icounter]))
            {
                txt.SetText(ss, TextView.BufferType.Spannable);
                txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                this.icounter = 0;
                return;
            }

            // Highlights the sentence inside str with the colour parsed from the hex string before
            // speaking it.
            FormatText(txt, str, Texts[num], "#E91E63");
            Say(Texts[num]);

            isplaying2 = true;

        }


        /// <summary>
        /// Returns the playback position in milliseconds, or 0 when there is no player.
        /// </summary>
        public double CurrentPosition()
        {
            if (player != null)
                return player.CurrentPosition;
            return 0;
        }

        public void MoveScroll()
        {
            try
            {
                // Each call adds another GlobalLayout handler. The handlers show btnStart on every
                // later layout pass of linroot.
                this.linroot.ViewTreeObserver.GlobalLayout += delegate
                {
                    Button button = this.btnStart;
                    button.Visibility = ViewStates.Visible;
                };
            }
            catch
            {
            }
        }

        private void FormatText(TextView textview, string desc, string boldText, string color)
        {
            int i = 0;

            textview.SetText(desc, TextView.BufferType.Spannable);
            strch = new SpannableString(textview.Text);
            // The span range comes from FindWordIndex, so boldText must occur in desc for the
            // start and end to be valid offsets.
            i = FindWordIndex(desc, boldText);
            // Both spans use the same range and are exclusive at both ends, so text typed next to
            // the word does not take on the style.
            strch.SetSpan(new Android.Text.Style.StyleSpan(Android.Graphics.TypefaceStyle.Normal), i, i + boldText.Length, Android.Text.SpanTypes.ExclusiveExclusive);
            strch.SetSpan(new Android.Text.Style.ForegroundColorSpan(Android.Graphics.Color.ParseColor(color)), i, i + boldText.Length, Android.Text.SpanTypes.ExclusiveExclusive);
            textview.TextFormatted = strch;
            textview.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
        }

        public void onDoneSpeaking()
        {

            // The start button reappears only in exam mode, letting the user replay the word once
            // speech ends.
            if (isExam)
            {
                btnStart.Visibility = ViewStates.Visible;
            }
        }


        public void Say(string Text)
        {
            if (string.IsNullOrEmpty(Text))
                return;

            // On API 21 and above, the overload with a unique utterance id is used. On older
            // versions, the dictionary overload is used. Both use Flush, which drops any queued
            // speech.
            if ((int) Build.VERSION.SdkInt >= 21)
            {
                var utteranceId = Java.Util.UUID.RandomUUID().ToString();
                

                textToSpeech.Speak(Text, QueueMode.Flush, null, utteranceId);
                return;
            }

            var properties = new Dictionary<string, string>();
            properties.Add("", "");

            textToSpeech.Speak(Text, QueueMode.Flush, properties);

        }

        /// <summary>
        /// On a playback error, a toast is shown, the player is released, and the current sentence
        /// is read with text-to-speech instead. Any exception from this is ignored.
        /// </summary>
        private void MediaPlayerOnError(object sender, MediaPlayer.ErrorEventArgs errorEventArgs)
        {
            Toast.MakeText(this, "BYE", ToastLength.Short).Show();

            try
            {
                player.Release();
                SpeakText(selectedVoice, icounter);
            }
            catch
            {
            }
        }
    }
}
