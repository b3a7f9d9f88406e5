/*
 * Runs the popup and teardown flow of a listening quiz. ReadText1Then builds the candidate word
 * list, starts translation loading on a background thread, and GetMeanAll fills RealWords and
 * MeanList in step with each other. ShowNewGame then presents four meanings as buttons and judges
 * the pick against the entry at Answer. After each pick it dismisses the popup and calls strt
 * through GameListen2 for the next round. OnBackPressed empties two local files, stops speech and
 * audio, and hands the timer text to SaveGame3Data. SaveGame3Data either shows an alert or calls
 * Connect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Opengl;
using Android.OS;
using Android.Runtime;
using Android.Speech.Tts;
using Android.Views;
using Android.Widget;
using static System.Linq.Enumerable;
using static Android.Widget.TextView;

namespace English_Course
{
    public partial class GameListen : Activity, TextToSpeech.IOnInitListener, MediaPlayer.IOnCompletionListener
    {
        /// <summary>
        /// Calls base.OnDestroy first, then disposes the managed peer and forces a garbage
        /// collection.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            base.Dispose();
            GC.Collect();
        }
        public override void OnBackPressed()
        {
            // The back key is handled only while Action equals the string-table entry 3862.
            // base.OnBackPressed is never called, so this override does not finish the Activity in
            // either branch.
            if (Action == StringTable.Get(3862))
            {
                // Writing empty text truncates both local files rather than deleting them, so
                // later reads find existing but empty files.
                System.IO.File.WriteAllText(localPath1, string.Empty);
                System.IO.File.WriteAllText(localPath2, string.Empty);
                CreateMyBox1();
                CreateMyBox2();
                // Stopping text-to-speech is wrapped so that an exception here cannot stop the
                // audio cleanup and save steps below.
                try
                {
                    textToSpeech.Stop();
                    textToSpeech.Shutdown();
                }
                catch { }
                // The player is stopped and released only when isplaying1 reports that it is
                // playing.
                if (isplaying1)
                {
                    player.Stop();
                    player.Release();
                }
                // The timer text is captured before saving because SaveGame3Data parses gameData,
                // not the TextView.
                gameData = txtTimer.Text;
                // ShowLoading must run before SaveGame3Data, because the alert's OK button
                // dismisses popupLoading.
                ShowLoading();
                SaveGame3Data();
            }
        }
        #region Show PopupWindow
        /// <summary>
        /// Shows a full-width, non-dismissable loading popup centred on sv and keeps it in
        /// popupLoading. The alert from CreateMyAlertDialog closes it later.
        /// </summary>
        private void ShowLoading()
        {
            var view = (LayoutInflater)GetSystemService(LayoutInflaterService);
            View content = view.Inflate(Resource.Layout.Loading, null);
            popupLoading = new PopupWindow(content, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            TextView txtLoading = (TextView)content.FindViewById(Resource.Id.Title);
            // With language "ir" the Persian font is applied before the Persian text is set.
            // Otherwise the English text is used with the default font.
            if (SplashScreen.Lang == "ir")
            {
                txtLoading.Typeface = SplashScreen.font;
                txtLoading.Text = "در حال بارگذاری";
            }
            else
                txtLoading.Text = "Loading ...";
            popupLoading.Focusable = true;
            // Focusable together with OutsideTouchable false keeps taps outside the popup from
            // closing it while saving runs.
            popupLoading.OutsideTouchable = false;
            popupLoading.ShowAtLocation(sv, GravityFlags.Center, 0, 0);
        }
        /// <summary>
        /// Shows the intro popup for the listening game. Its translate button leads to
        /// BtnTranslate_Click, which starts word preparation.
        /// </summary>
        private void ShowGame()
        {
            var view = (LayoutInflater)GetSystemService(LayoutInflaterService);
            View content = view.Inflate(Resource.Layout.ListenPop, null);
            popupGame = new PopupWindow(content, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupGame.Focusable = true;
            TextView Title = content.FindViewById<TextView>(Resource.Id.Title);
            Button btnTran = content.FindViewById<Button>(Resource.Id.EsmTrans);
            popupGame.OutsideTouchable = true;
            // Giving the popup a background drawable lets the OutsideTouchable setting close it on
            // an outside tap.
            popupGame.SetBackgroundDrawable(new ColorDrawable());
            if (SplashScreen.Lang == "ir")
            {
                Title.Typeface = SplashScreen.font;
                Title.Text = "بازی شنیداری";
            }
            else
                Title.Text = "Listening Game";
            btnTran.Click += BtnTranslate_Click;
            popupGame.ShowAtLocation(sv, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// Shows one question round when at least four meanings are ready. Otherwise it shows
        /// btnStart with string-table text 3848, sets isQueDone and returns without a popup.
        /// </summary>
        private void ShowNewGame()
        {
            // GetMeanAll stops at four found meanings, so Count is either exactly 4 or lower
            // because the random index list ran out first.
            if (MeanList.Count < 4)
            {
                btnStart.Text = StringTable.Get(3848);
                btnStart.Visibility = ViewStates.Visible;
                isQueDone = true;
                return;
            }
            var view = (LayoutInflater)GetSystemService(LayoutInflaterService);
            View content = view.Inflate(Resource.Layout.GameResult, null);
            popupNewGame = new PopupWindow(content, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupNewGame.Focusable = true;
            popupNewGame.OutsideTouchable = false;
            popupNewGame.AnimationStyle = Resource.Animation.Zoom;
            Button btn1 = content.FindViewById<Button>(Resource.Id.btn1);
            Button btn2 = content.FindViewById<Button>(Resource.Id.btn2);
            Button btn3 = content.FindViewById<Button>(Resource.Id.btn3);
            Button btn4 = content.FindViewById<Button>(Resource.Id.btn4);
            Button btnOK = content.FindViewById<Button>(Resource.Id.btnOK);
            TextView txtresult = content.FindViewById<TextView>(Resource.Id.result);
            TextView txtgame = content.FindViewById<TextView>(Resource.Id.Title);
            TextView txtTime = content.FindViewById<TextView>(Resource.Id.WindowsResult);
            TextView txtScore = content.FindViewById<TextView>(Resource.Id.Score);

            if (SplashScreen.Lang == "ir")
            {
                txtgame.Typeface = SplashScreen.font;
                txtresult.Typeface = SplashScreen.font;
                txtTime.Typeface = SplashScreen.font;
                txtScore.Typeface = SplashScreen.font;
                btn1.Typeface = SplashScreen.font;
                btn2.Typeface = SplashScreen.font;
                btn3.Typeface = SplashScreen.font;
                btn4.Typeface = SplashScreen.font;
                btnOK.Typeface = SplashScreen.font;
            }
            // The four buttons take MeanList in order. Because Answer indexes MeanList, the
            // correct meaning is always one of the four labels.
            btn1.Text = MeanList.ElementAt(0);
            btn2.Text = MeanList.ElementAt(1);
            btn3.Text = MeanList.ElementAt(2);
            btn4.Text = MeanList.ElementAt(3);
            // RealWords and MeanList are filled in step by GetMeanAll, so the same Answer index
            // gives the spoken word and its meaning.
            txtresult.Text = "Answer : " + RealWords.ElementAt(Answer) + " \nMean : ";
            btnOK.Visibility = ViewStates.Gone;
            // Compares MeanList[Answer] with this button's label. A match plays the success sound
            // and turns the button blue; a mismatch plays the error sound and turns it red. All
            // four buttons become unclickable.
            btn1.Click += delegate
            {
                btnOK.Visibility = ViewStates.Visible;
                if (MeanList.ElementAt(Answer).Equals(btn1.Text))
                {
                    PlaySuccess();
                    btn1.SetBackgroundColor(Android.Graphics.Color.ParseColor("#4174ff"));
                    btn1.SetTextColor(Android.Graphics.Color.White);
                    btn1.Clickable = false;
                    btn2.Clickable = false;
                    btn3.Clickable = false;
                    btn4.Clickable = false;
                    // Three seconds later on the main thread, the word is spoken again, this
                    // button's colours are restored and all four buttons become clickable again.
                    var globalHandler = new Handler(Looper.MainLooper);
                    var runnable = new Java.Lang.Runnable(() =>
                    {
                        PlaySounds();
                        btn1.SetBackgroundColor(Android.Graphics.Color.White);
                        btn1.SetTextColor(Android.Graphics.Color.Black);
                        btn1.Clickable = true;
                        btn2.Clickable = true;
                        btn3.Clickable = true;
                        btn4.Clickable = true;
                    });
                    globalHandler.PostDelayed(runnable, 3000);
                }
                else
                {
                    PlayError();
                    btn1.SetBackgroundColor(Android.Graphics.Color.ParseColor("#FF0000"));
                    btn1.SetTextColor(Android.Graphics.Color.White);
                    btn1.Clickable = false;
                    btn2.Clickable = false;
                    btn3.Clickable = false;
                    btn4.Clickable = false;
                    var globalHandler = new Handler(Looper.MainLooper);
                    var runnable = new Java.Lang.Runnable(() =>
                    {
                        PlaySounds();
                        btn1.SetBackgroundColor(Android.Graphics.Color.White);
                        btn1.SetTextColor(Android.Graphics.Color.Black);
                        btn1.Clickable = true;
                        btn2.Clickable = true;
                        btn3.Clickable = true;
                        btn4.Clickable = true;
                    });
                    globalHandler.PostDelayed(runnable, 3000);
                }
                // The popup is dismissed and the next round starts at once. The posted runnable
                // therefore still runs after the new round has begun.
                popupNewGame.Dismiss();
                GameListen2();
            };
            // Same judging and delayed reset as the first button, applied to the second button's
            // label and colours.
            btn2.Click += delegate
            {
                btnOK.Visibility = ViewStates.Visible;
                if (MeanList.ElementAt(Answer).Equals(btn2.Text))
                {
                    PlaySuccess();
                    btn2.SetBackgroundColor(Android.Graphics.Color.ParseColor("#4174ff"));
                    btn2.SetTextColor(Android.Graphics.Color.White);
                    btn1.Clickable = false;
                    btn2.Clickable = false;
                    btn3.Clickable = false;
                    btn4.Clickable = false;
                    var globalHandler = new Handler(Looper.MainLooper);
                    var runnable = new Java.Lang.Runnable(() =>
                    {
                        PlaySounds();
                        btn2.SetBackgroundColor(Android.Graphics.Color.White);
                        btn2.SetTextColor(Android.Graphics.Color.Black);
                        btn1.Clickable = true;
                        btn2.Clickable = true;
                        btn3.Clickable = true;
                        btn4.Clickable = true;
                    });
                    globalHandler.PostDelayed(runnable, 3000);
                }
                else
                {
                    PlayError();
                    btn2.SetBackgroundColor(Android.Graphics.Color.ParseColor("#FF0000"));
                    btn2.SetTextColor(Android.Graphics.Color.White);
                    btn1.Clickable = false;
                    btn2.Clickable = false;
                    btn3.Clickable = false;
                    btn4.Clickable = false;
                    var globalHandler = new Handler(Looper.MainLooper);
                    var runnable = new Java.Lang.Runnable(() =>
                    {
                        PlaySounds();
                        btn2.SetBackgroundColor(Android.Graphics.Color.White);
                        btn2.SetTextColor(Android.Graphics.Color.Black);
                        btn1.Clickable = true;
                        btn2.Clickable = true;
                        btn3.Clickable = true;
                        btn4.Clickable = true;
                    });
                    globalHandler.PostDelayed(runnable, 3000);
                }
                popupNewGame.Dismiss();
                GameListen2();
            };
            // Same judging and delayed reset as the first button, applied to the third button.
            btn3.Click += delegate
            {
                btnOK.Visibility = ViewStates.Visible;
                if (MeanList.ElementAt(Answer).Equals(btn3.Text))
                {
                    PlaySuccess();
                    btn3.SetBackgroundColor(Android.Graphics.Color.ParseColor("#4174ff"));
                    btn3.SetTextColor(Android.Graphics.Color.White);
                    btn1.Clickable = false;
                    btn2.Clickable = false;
                    btn3.Clickable = false;
                    btn4.Clickable = false;
                    var globalHandler = new Handler(Looper.MainLooper);
                    var runnable = new Java.Lang.Runnable(() =>
                    {
                        PlaySounds();
                        btn3.SetBackgroundColor(Android.Graphics.Color.White);
                        btn3.SetTextColor(Android.Graphics.Color.Black);
                        btn1.Clickable = true;
                        btn2.Clickable = true;
                        btn3.Clickable = true;
                        btn4.Clickable = true;
                    });
                    globalHandler.PostDelayed(runnable, 3000);
                }
                else
                {
                    PlayError();
                    btn3.SetBackgroundColor(Android.Graphics.Color.ParseColor("#FF0000"));
                    btn3.SetTextColor(Android.Graphics.Color.White);
                    btn1.Clickable = false;
                    btn2.Clickable = false;
                    btn3.Clickable = false;
                    btn4.Clickable = false;
                    var globalHandler = new Handler(Looper.MainLooper);
                    var runnable = new Java.Lang.Runnable(() =>
                    {
                        PlaySounds();
                        btn3.SetBackgroundColor(Android.Graphics.Color.White);
                        btn3.SetTextColor(Android.Graphics.Color.Black);
                        btn1.Clickable = true;
                        btn2.Clickable = true;
                        btn3.Clickable = true;
                        btn4.Clickable = true;
                    });
                    globalHandler.PostDelayed(runnable, 3000);
                }
                popupNewGame.Dismiss();
                GameListen2();
            };
            // Same judging and delayed reset as the first button, applied to the fourth button.
            btn4.Click += delegate
            {
                btnOK.Visibility = ViewStates.Visible;
                if (MeanList.ElementAt(Answer).Equals(btn4.Text))
                {
                    PlaySuccess();
                    btn4.SetBackgroundColor(Android.Graphics.Color.ParseColor("#4174ff"));
                    btn4.SetTextColor(Android.Graphics.Color.White);
                    btn1.Clickable = false;
                    btn2.Clickable = false;
                    btn3.Clickable = false;
                    btn4.Clickable = false;
                    var globalHandler = new Handler(Looper.MainLooper);
                    var runnable = new Java.Lang.Runnable(() =>
                    {
                        PlaySounds();
                        btn4.SetBackgroundColor(Android.Graphics.Color.White);
                        btn4.SetTextColor(Android.Graphics.Color.Black);
                        btn1.Clickable = true;
                        btn2.Clickable = true;
                        btn3.Clickable = true;
                        btn4.Clickable = true;
                    });
                    globalHandler.PostDelayed(runnable, 3000);
                }
                else
                {
                    PlayError();
                    btn4.SetBackgroundColor(Android.Graphics.Color.ParseColor("#FF0000"));
                    btn4.SetTextColor(Android.Graphics.Color.White);
                    btn1.Clickable = false;
                    btn2.Clickable = false;
                    btn3.Clickable = false;
                    btn4.Clickable = false;
                    var globalHandler = new Handler(Looper.MainLooper);
                    var runnable = new Java.Lang.Runnable(() =>
                    {
                        PlaySounds();
                        btn4.SetBackgroundColor(Android.Graphics.Color.White);
                        btn4.SetTextColor(Android.Graphics.Color.Black);
                        btn1.Clickable = true;
                        btn2.Clickable = true;
                        btn3.Clickable = true;
                        btn4.Clickable = true;
                    });
                    globalHandler.PostDelayed(runnable, 3000);
                }
                popupNewGame.Dismiss();
                GameListen2();
            };
            // OK only closes the popup and starts the next round, with no judging or sound.
            btnOK.Click += delegate
            {
                popupNewGame.Dismiss();
                GameListen2();
            };
            popupNewGame.ShowAtLocation(sv, GravityFlags.Center, 0, 0);
        }
        /// <summary>
        /// Closes the intro popup before ReadText1Then shows its progress dialog and starts loading
        /// meanings.
        /// </summary>
        private void BtnTranslate_Click(object sender, EventArgs e)
        {
            popupGame.Dismiss();
            ReadText1Then();
        }
        /// <summary>
        /// Speaks the current answer word through Say. Answer must be a valid index into RealWords.
        /// </summary>
        private void PlaySounds()
        {
            Say(RealWords.ElementAt(Answer));
        }
        /// <summary>
        /// Starts the next round by calling the strt handler directly, with this Activity as
        /// sender, as if its control had been clicked.
        /// </summary>
        private void GameListen2()
        {
            strt(this, EventArgs.Empty);
        }
        #endregion
        #region Make count & GetTrans
        /// <summary>
        /// Builds QWords from words2. It lowercases each entry in place, then removes duplicates,
        /// so "The" and "the" become one entry. It keeps only words of four or more characters.
        /// </summary>
        private void ReadText1Then()
        {
            for (int i = 0; i < words2.Count(); i++)
            {
                words2[i] = words2[i].ToLower();
            }
            words2 = words2.Distinct().ToArray();
            QWords = new List<string>();
            // RealWords is reset here because GetMeanAll appends to it without clearing.
            RealWords = new List<string>();
            for (int i = 0; i < words2.Count(); i++)
            {
                if (words2[i].Length >= 4)
                {
                    QWords.Add(words2[i]);
                }
            }
            // FillRandomList2 receives the QWords count, and GetMeanAll reads randomnumbersQ2 as
            // indexes into QWords.
            FillRandomList2(QWords.Count);
            if (SplashScreen.Lang == "ir")
            {
                // The fourth argument of ProgressDialog.Show sets an indeterminate spinner. The
                // Persian title mirrors the English "Loading".
                progress = ProgressDialog.Show(this, "در حال بارگذاری", "", false);
            }
            else
            {
                progress = ProgressDialog.Show(this, "Loading", "", false);
            }
            TrClass = new Translate(false);
            // LoadMeanings runs on a new thread so translation lookups do not block the UI thread.
            new Thread(new ThreadStart(LoadMeanings)).Start();
        }
        #endregion
        #region Save
        /// <summary>
        /// Converts gameData from "minutes.seconds" into a total second count. For example, "1.15"
        /// gives 1*60 + 15 = 75, which is at least 30, so Connect runs. "0.25" gives 25, so the
        /// low-score alert appears instead.
        /// </summary>
        async public void SaveGame3Data()
        {
            // Text with no '.' leaves a single element, so reading TimerSplite[1] throws, and any
            // non-numeric part makes decimal.Parse throw.
            string[] TimerSplite = gameData.Split('.');
            decimal Second = decimal.Parse(TimerSplite[0]) * 60;
            Second = Second + decimal.Parse(TimerSplite[1]);
            if (Second < 30)
            {
                if (SplashScreen.Lang == "ir")
                {
                    CreateMyAlertDialog("اسکور شما کمتر از حد مجاز است نمیتوان ذخیره کرد", "", false);
                    ShowMyAlertDialog();
                }
                else
                {
                    CreateMyAlertDialog("Your Score Is Lower Than The Allowable Limit", "", false);
                    ShowMyAlertDialog();
                }
            }
            else
                Connect();
        }
        /// <summary>
        /// Builds the dialog into the Alert field without showing it, so ShowMyAlertDialog must be
        /// called afterwards. The OK button dismisses popupLoading, which therefore has to exist
        /// already.
        /// </summary>
        void CreateMyAlertDialog(string message, string title, bool cancelable)
        {
            Alert = new AlertDialog.Builder(this);
            Alert.SetTitle(title);
            Alert.SetMessage(message);
            Alert.SetCancelable(cancelable);
            Alert.SetNeutralButton("OK", (senderAlert, args) =>
            {
                popupLoading.Dismiss();
            });
        }
        void ShowMyAlertDialog()
        {
            Alert.Show();
        }
        #endregion
        /// <summary>
        /// Collects up to four usable meanings in the order given by randomnumbersQ2. A "NotFound"
        /// result raises count by one, so the loop looks one index further.
        /// </summary>
        public void GetMeanAll()
        {
            MeanList = new List<string>();
            string[] delimiter = new[] { ",", "-", "|", "(" };
            string Mean = "";
            // Example: with indexes [5, 2, 9, 1, 7] where word 2 is "NotFound", count grows to 5
            // and j reaches 4, still giving four meanings, unless the index list ends first.
            int count = 4;
            for (int j = 0; j < count && j < randomnumbersQ2.Count(); j++)
            {
                Mean = TrClass.StemMeaning(QWords.ElementAt(randomnumbersQ2.ElementAt(j)));
                if (Mean == "NotFound")
                {
                    count++;
                    continue;
                }
                // The word is added only after a meaning is found, which keeps RealWords and
                // MeanList at equal length and aligned by index.
                RealWords.Add(QWords.ElementAt(randomnumbersQ2.ElementAt(j)));
                // StringSplitOptions.None keeps empty pieces, so "word (note)" splits into "word "
                // and "note)" and is joined as "word  or note)".
                string[] split = Mean.Split(delimiter, StringSplitOptions.None);
                // Two pieces are always joined. With three or more, the first three are joined
                // only if their total length is 22 or less. Otherwise two are joined if their
                // length is under 22, else only the first is used. Example: "a,b,c,d" gives 3
                // characters, so the result is "a or b or c".
                if (split.Count() >= 2)
                {
                    if (split.Count() == 2)
                    {
                        MeanList.Add(split[0] + " or " + split[1]);
                    }
                    else if (split[0].Length + split[1].Length + split[2].Length > 22)
                    {
                        if (split[0].Length + split[1].Length >= 22)
                        {
                            MeanList.Add(split[0]);
                        }
                        else
                        {
                            MeanList.Add(split[0] + " or " + split[1]);
                        }
                    }
                    else
                    {
                        MeanList.Add(split[0] + " or " + split[1] + " or " + split[2]);
                    }
                }
                else
                {
                    // A meaning with no delimiter is stored whole.
                    MeanList.Add(Mean);
                }
            }
        }
        #region Listen || Stop Listen
        #region Old Play Sounds
        /// <summary>
        /// Plays the success clip only when SplashScreen.Sound is "1". The current player is
        /// released before it is replaced, so player must already hold an instance.
        /// </summary>
        public void PlaySuccess()
        {
            if (SplashScreen.Sound == "1")
            {
                player.Release();
                player = MediaPlayer.Create(this, Resource.Raw.success1);
                player.Start();
            }
        }
        /// <summary>
        /// Same replacement pattern as PlaySuccess, using the error clip.
        /// </summary>
        public void PlayError()
        {
            if (SplashScreen.Sound == "1")
            {
                player.Release();
                player = MediaPlayer.Create(this, Resource.Raw.error);
                player.Start();
            }
        }
        #endregion

        /// <summary>
        /// Completion callback that resets, stops and releases the finished MediaPlayer passed in.
        /// </summary>
        public void OnCompletion(MediaPlayer mp)
        {
            mp.Reset();
            mp.Stop();
            mp.Release();
        }
        #endregion

    }
}
