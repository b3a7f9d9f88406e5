/*
 * Runs the timing, pause/resume saving and several UI callbacks of the GameListen activity. A
 * System.Timers.Timer ticks every 10 ms on a pool thread, adds 0.01 to countSeconds and posts the
 * formatted value to txtTimer through RunOnUiThread. OnPause appends a record of the unfinished
 * game to an encrypted save file and to SplashScreen.GamesHold, and OnResume drops that last
 * record again, so the two work as a pair. Loading, speech and dialog callbacks hand their view
 * work to the UI thread before touching views.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Speech.Tts;
using Android.Text;
using Android.Animation;
using static Android.Media.MediaPlayer;
using Path = System.IO.Path;
using File = System.IO.File;

namespace English_Course
{
    public partial class GameListen : Activity, TextToSpeech.IOnInitListener, IOnCompletionListener
    {
        public partial class utteranceProgressListener : UtteranceProgressListener
        {
            /// <summary>
            /// Activity that receives the speech-completion callback.
            /// </summary>
            GameListen _parent;

            public utteranceProgressListener(GameListen p_parent)
            {
                _parent = p_parent;
            }

            public override void OnStart(string utteranceId)
            {

            }

            public override void OnError(string utteranceId)
            {

            }

            /// <summary>
            /// onDoneSpeaking is posted to the activity's UI thread through a short-lived thread,
            /// so any view updates it makes run on the UI thread.
            /// </summary>
            public override void OnDone(string utteranceId)
            {
                new Thread(delegate ()
                {
                    _parent.RunOnUiThread(delegate ()
                    {
                        _parent.onDoneSpeaking();
                    });

                }).Start();


            }
        }



        /// <summary>
        /// Builds randomnumbers2 as a random ordering of four values by rejection: a repeated draw
        /// sets t back by one so the same slot is retried, and the loop ends only after four
        /// distinct values have been drawn.
        /// </summary>
        public void FillRandomList2()
        {
            rr = new Random();
            randomnumbers2 = new List<int>();

            int r = 0;
            for (int t = 0; t < 4; t++)
            {
                r = RandNumber(4);
                if (!randomnumbers2.Contains(r))
                {
                    randomnumbers2.Add(r);
                    continue;
                }
                else
                {
                    t -= 1;
                    continue;
                }
            }
        }

        /// <summary>
        /// Same rejection shuffle with max slots into randomnumbersQ2; a max of 0 leaves the list
        /// empty.
        /// </summary>
        public void FillRandomList2(int max)
        {
            rr = new Random();
            randomnumbersQ2 = new List<int>();

            int r = 0;
            for (int t = 0; t < max; t++)
            {
                r = RandNumber(max);
                if (!randomnumbersQ2.Contains(r))
                {
                    randomnumbersQ2.Add(r);
                    continue;
                }
                else
                {
                    t -= 1;
                    continue;
                }
            }
        }

        /// <summary>
        /// Saves only while the game is unfinished; isResumed records that a save was made so
        /// OnResume knows to take it back out.
        /// </summary>
        protected override void OnPause()
        {
            if (!isGameDone)
            {
                ResteSave();
                isResumed = true;
            }

            base.OnPause();
        }

        protected override void OnResume()
        {
            if (isResumed)
            {
                Reste();
            }
            base.OnResume();

        }

        /// <summary>
        /// Decrypts the existing save into a plain temporary file, appends one line (gameID,
        /// separator, game data, separator, countSeconds, separator, isQueDone), encrypts it back
        /// over zipPath and deletes the plain copy. The same line is added to GamesHold so the
        /// in-memory list matches the file.
        /// </summary>
        void ResteSave()
        {
            string startPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string zipPath = Path.Combine(startPath, Resources.GetString(Resource.String.file16));
            string savePath = Path.Combine(startPath, StringTable.Get(484));
            if (File.Exists(zipPath))
                CryptoStuff.Decryption(StringTable.Get(538), zipPath, savePath);

            // With append set to true the plain file is created if it does not exist, so a first
            // save works without an earlier encrypted file.
            using (StreamWriter outputFile = new StreamWriter(savePath, true))
            {
                string gameData = SplashScreen.Game3Data.Text;

                outputFile.WriteLine(gameID + StringTable.Get(28482) + gameData + StringTable.Get(4022) + countSeconds.ToString() + StringTable.Get(4022) + isQueDone);
                SplashScreen.GamesHold.Add(gameID + StringTable.Get(28482) + gameData + StringTable.Get(4022) + countSeconds.ToString() + StringTable.Get(4022) + isQueDone);
            }
            CryptoStuff.Encryption(StringTable.Get(538), savePath, zipPath);

            // The plain copy is removed once it has been encrypted, leaving only the encrypted
            // file.
            System.IO.File.Delete(savePath);
        }


        /// <summary>
        /// Removes the last GamesHold entry, the one ResteSave added, then rewrites and re-encrypts
        /// the whole file from the list. On an empty list RemoveAt(-1) throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        void Reste()
        {
            string startPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string zipPath = Path.Combine(startPath, Resources.GetString(Resource.String.file16));
            string savePath = Path.Combine(startPath, StringTable.Get(484));

            int ix = SplashScreen.GamesHold.Count - 1;
            SplashScreen.GamesHold.RemoveAt(ix);
            File.WriteAllLines(savePath, SplashScreen.GamesHold.ToArray());
            CryptoStuff.Encryption(StringTable.Get(538), savePath, zipPath);
            System.IO.File.Delete(savePath);
        }

        /// <summary>
        /// A right answer takes 5 off decimalValue and a wrong one adds 10, then the display is
        /// refreshed.
        /// </summary>
        void ChangeTime(bool isRight)
        {
            if (isRight == true)
                decimalValue -= 5;
            else
                decimalValue += 10;

            // The value is read as minutes: 1.5 becomes 1 minute 30 seconds before formatting.
            ts = TimeSpan.FromMinutes(Decimal.ToDouble(decimalValue));
            txtTimer.Text = ts.ToString(StringTable.Get(4296));
        }

        void StartTimer()
        {
            // Elapsed is raised on a thread-pool thread every 10 ms, not on the UI thread.
            timer = new System.Timers.Timer();
            timer.Interval = 10;

            timer.Elapsed += Timer_Elapsed;
            timer.Enabled = true;
        }

        /// <summary>
        /// Each tick adds 0.01, so 100 ticks add 1.0; the rounded value is shown as minutes, e.g.
        /// countSeconds 0.5 shows as 30 seconds. Once countSeconds reaches 1200 the timer stops and
        /// the start button is shown again.
        /// </summary>
        void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {

            countSeconds += 0.01f;
            decimalValue = Math.Round((decimal)countSeconds, 2);

            // Views may only be changed on the UI thread, so the text update is posted there.
            RunOnUiThread(() =>
            {
                ts = TimeSpan.FromMinutes(Decimal.ToDouble(decimalValue));
                txtTimer.Text = ts.ToString(StringTable.Get(4296));
            });

            if (countSeconds >= 1200)
            {
                timer.Stop();
                gameStart = true;
                Action = StringTable.Get(3862);
                RunOnUiThread(() =>
                {
                    btnStart.Visibility = ViewStates.Visible;
                });
            }

        }

        /// <summary>
        /// Sets btnStart directly, so it must be called on the UI thread, and it needs a timer
        /// already created by StartTimer.
        /// </summary>
        private void StopTimer()
        {
            timer.Stop();
            gameStart = true;
            Action = StringTable.Get(3862);
            btnStart.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Chooses the spannable text for the current Mode; in the third mode ism picks ssLight
        /// over ss. LinkMovementMethod lets clickable spans react to taps. Any other Mode leaves
        /// the text unchanged.
        /// </summary>
        public void doLight(bool ism)
        {
            if (Mode == StringTable.Get(11076))
            {
                txt.SetText(ssExam, TextView.BufferType.Spannable);
                txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                return;
            }

            if (Mode == StringTable.Get(11062))
            {
                txt.SetText(strch, TextView.BufferType.Spannable);
                txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                return;
            }

            if (Mode == StringTable.Get(11046))
            {
                if (ism)
                    txt.SetText(ssLight, TextView.BufferType.Spannable);
                else
                    txt.SetText(ss, TextView.BufferType.Spannable);
                txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                return;
            }
        }

        /// <summary>
        /// Loads both boxes on the calling thread, then switches to the UI thread to show the
        /// result, so it can run from a worker thread.
        /// </summary>
        void LoadBoxes()
        {
            LoadMyBox1();
            LoadMyBox2();

            RunOnUiThread(ShowLoadedText);
        }

        /// <summary>
        /// LoadText runs before SetupAfterLoad shows ss, and the loading overlay is hidden last.
        /// </summary>
        void ShowLoadedText()
        {
            LoadText();
            SetupAfterLoad();

            LoadingLayout.Visibility = ViewStates.Gone;
        }

        void SetupAfterLoad()
        {
            txt.SetText(ss, TextView.BufferType.Spannable);
            txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            btnStart.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Switches to exam mode, asks the first question in randomnumbersQ and starts the timer;
        /// ElementAt(0) throws if that list is empty.
        /// </summary>
        void StartExam_Click(object sender, DialogClickEventArgs e)
        {
            isExam = true;

            DoExam(randomnumbersQ.ElementAt(0));
            StartTimer();
            txt.SetText(ssExam, TextView.BufferType.Spannable);
            txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
        }

        /// <summary>
        /// Like StartExam_Click but keeps isExam and the current text unchanged.
        /// </summary>
        void ContinueExam_Click(object sender, DialogClickEventArgs e)
        {
            DoExam(randomnumbersQ.ElementAt(0));
            StartTimer();
        }

        void DoMoveScroll()
        {
            MoveScroll();
        }



        /// <summary>
        /// Animates the sv property named by the string table up to linroot's height over 2.5 s;
        /// with one value, OfInt starts from the current value.
        /// </summary>
        void AnimateScroll(object sender, EventArgs e)
        {
            anim = linroot.Height;
            animator = ObjectAnimator.OfInt(sv, StringTable.Get(6368), anim);
            animator.SetDuration(2500);
            animator.Start();
        }

        void BtnExam_Click(object sender, EventArgs e)
        {
            DoExam(randomnumbersQ.ElementAt(0));
            StartTimer();
        }

        /// <summary>
        /// isGameDone is set before Finish so the following OnPause does not save a resume record
        /// for a finished game.
        /// </summary>
        void GamesLoaded(List<Game> games)
        {
            SplashScreen.Games = games;
            RunOnUiThread(() =>
            {
                Intent i = new Intent(this, typeof(GamesList));
                i.PutExtra(StringTable.Get(3792), gameID);
                i.PutExtra(StringTable.Get(4128), StringTable.Get(8082));
                isGameDone = true;
                StartActivity(i);
                Finish();
            });
        }

        private void LoadFailed()
        {
            Toast.MakeText(this, StringTable.Get(4152), ToastLength.Short).Show();
            popupLoading.Dismiss();
        }

        void FailMessage()
        {
            Toast.MakeText(this, StringTable.Get(4152), ToastLength.Short).Show();
            popupLoading.Dismiss();
        }

        /// <summary>
        /// Marks the question done, relabels and shows the start button, and closes the new-game
        /// popup.
        /// </summary>
        void strt(object sender, EventArgs e)
        {
            btnStart.Text = StringTable.Get(3848);
            btnStart.Visibility = ViewStates.Visible;
            isQueDone = true;
            popupNewGame.Dismiss();
        }



        /// <summary>
        /// GetMeanAll runs on the calling thread; the answer slot is then drawn from RandNumber(4)
        /// on the UI thread before the new game is shown.
        /// </summary>
        void LoadMeanings()
        {
            GetMeanAll();
            RunOnUiThread(() =>
            {
                Answer = RandNumber(4);
                ShowNewGame();
                progress.Dismiss();
            });
        }

        /// <summary>
        /// Redraws the current decimalValue without changing it.
        /// </summary>
        void ShowTime()
        {
            ts = TimeSpan.FromMinutes(Decimal.ToDouble(decimalValue));
            txtTimer.Text = ts.ToString(StringTable.Get(4296));
        }
    }
}
