/*
 * Runs one round of a word-matching puzzle. It fills 12, 16 or 20 buttons with the words and
 * meanings of the first Game1Data entries in a shuffled order, and it counts two picked texts as a
 * pair when both resolve to the same entry. A stopwatch ticks every 10 ms on a pool thread, so its
 * screen updates go through RunOnUiThread. A wrong pick adds five seconds and locks the buttons
 * for 0.8 seconds. After the round ends, the back button saves the time and level and then calls
 * SendGame1Score.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Media;
using Android.Views;
using Android.Widget;
using System.Timers;

namespace English_Course
{
    public partial class GamePuzzle : Activity, MediaPlayer.IOnCompletionListener
    {
        /// <summary>
        /// code is the number of buttons in use. Any value other than 16 or 20 fills only buttons
        /// 1–12. Entry Words are added before their WordMeans, so with code 12, indices 0–5 hold
        /// words and indices 6–11 hold the matching meanings. Each button shows words at the index
        /// that randomnumbersA holds for its position, so that list needs at least code entries,
        /// and each one must be below words.Count.
        /// </summary>
        public void LoadButtons(int code)
        {
            // This must run first, because the button texts below read the indices it prepares.
            FillRandomListA(code);

            words = new List<string>();

            words.Add(SplashScreen.Game1Data.ElementAt(0).Word);
            words.Add(SplashScreen.Game1Data.ElementAt(1).Word);
            words.Add(SplashScreen.Game1Data.ElementAt(2).Word);
            words.Add(SplashScreen.Game1Data.ElementAt(3).Word);
            words.Add(SplashScreen.Game1Data.ElementAt(4).Word);
            words.Add(SplashScreen.Game1Data.ElementAt(5).Word);
            words.Add(SplashScreen.Game1Data.ElementAt(0).WordMean);
            words.Add(SplashScreen.Game1Data.ElementAt(1).WordMean);
            words.Add(SplashScreen.Game1Data.ElementAt(2).WordMean);
            words.Add(SplashScreen.Game1Data.ElementAt(3).WordMean);
            words.Add(SplashScreen.Game1Data.ElementAt(4).WordMean);
            words.Add(SplashScreen.Game1Data.ElementAt(5).WordMean);

            // With 16, the extra items land at index 12–13 (words of entries 6 and 7) and index
            // 14–15 (their meanings). With 20, they land at index 12–15 (words of entries 6–9) and
            // index 16–19 (their meanings).
            if(code == 16)
            {
                words.Add(SplashScreen.Game1Data.ElementAt(6).Word);
                words.Add(SplashScreen.Game1Data.ElementAt(7).Word);
                words.Add(SplashScreen.Game1Data.ElementAt(6).WordMean);
                words.Add(SplashScreen.Game1Data.ElementAt(7).WordMean);
            }
            else if (code == 20)
            {
                words.Add(SplashScreen.Game1Data.ElementAt(6).Word);
                words.Add(SplashScreen.Game1Data.ElementAt(7).Word);
                words.Add(SplashScreen.Game1Data.ElementAt(8).Word);
                words.Add(SplashScreen.Game1Data.ElementAt(9).Word);
                words.Add(SplashScreen.Game1Data.ElementAt(6).WordMean);
                words.Add(SplashScreen.Game1Data.ElementAt(7).WordMean);
                words.Add(SplashScreen.Game1Data.ElementAt(8).WordMean);
                words.Add(SplashScreen.Game1Data.ElementAt(9).WordMean);
            }

            btn1.Text = words.ElementAt(randomnumbersA.ElementAt(0));
            btn2.Text = words.ElementAt(randomnumbersA.ElementAt(1));
            btn3.Text = words.ElementAt(randomnumbersA.ElementAt(2));
            btn4.Text = words.ElementAt(randomnumbersA.ElementAt(3));
            btn5.Text = words.ElementAt(randomnumbersA.ElementAt(4));
            btn6.Text = words.ElementAt(randomnumbersA.ElementAt(5));
            btn7.Text = words.ElementAt(randomnumbersA.ElementAt(6));
            btn8.Text = words.ElementAt(randomnumbersA.ElementAt(7));
            btn9.Text = words.ElementAt(randomnumbersA.ElementAt(8));
            btn10.Text = words.ElementAt(randomnumbersA.ElementAt(9));
            btn11.Text = words.ElementAt(randomnumbersA.ElementAt(10));
            btn12.Text = words.ElementAt(randomnumbersA.ElementAt(11));

            if (code == 16)
            {
                btn13.Text = words.ElementAt(randomnumbersA.ElementAt(12));
                btn14.Text = words.ElementAt(randomnumbersA.ElementAt(13));
                btn15.Text = words.ElementAt(randomnumbersA.ElementAt(14));
                btn16.Text = words.ElementAt(randomnumbersA.ElementAt(15));
            }
            else if (code == 20)
            {
                btn13.Text = words.ElementAt(randomnumbersA.ElementAt(12));
                btn14.Text = words.ElementAt(randomnumbersA.ElementAt(13));
                btn15.Text = words.ElementAt(randomnumbersA.ElementAt(14));
                btn16.Text = words.ElementAt(randomnumbersA.ElementAt(15));
                btn17.Text = words.ElementAt(randomnumbersA.ElementAt(16));
                btn18.Text = words.ElementAt(randomnumbersA.ElementAt(17));
                btn19.Text = words.ElementAt(randomnumbersA.ElementAt(18));
                btn20.Text = words.ElementAt(randomnumbersA.ElementAt(19));
            }
        }

        /// <summary>
        /// A word and its meaning both resolve to the same entry index, so they match. Two copies
        /// of the same text also match. Text found in no entry resolves to 0, so it matches entry
        /// 0's word or meaning.
        /// </summary>
        public bool StringAnswers(string str1,string str2)
        {
            int s1Index = StringIndex(str1);
            int s2Index = StringIndex(str2);

            if(s1Index == s2Index)
                return true;

            return false;
        }

        /// <summary>
        /// This is a linear scan that returns the first entry whose Word or WordMean equals the
        /// text. The Word is checked before the WordMean. A miss returns 0, which looks the same as
        /// a hit on the first entry.
        /// </summary>
        public int StringIndex(string word)
        {
            int i = 0;

            while (i < SplashScreen.Game1Data.Count)
            {
                if (SplashScreen.Game1Data.ElementAt(i).Word == word)
                    return i;
                else if (SplashScreen.Game1Data.ElementAt(i).WordMean == word)
                    return i;

                i++;
            }

            return 0;
        }

        public void PlaySuccess()
        {
            // The sound plays only when the Sound setting equals this table string. The previous
            // player2 is released before a new one is created, so player2 must already be non-null
            // here.
            if (SplashScreen.Sound == StringTable.Get(3786))
            {
                player2.Release();
                player2 = MediaPlayer.Create(this, Resource.Raw.woohoo);
                player2.Start();
            }
        }

        public void PlayError()
        {
            if (SplashScreen.Sound == StringTable.Get(3786))
            {
                player2.Release();
                player2 = MediaPlayer.Create(this, Resource.Raw.error);
                player2.Start();
            }

            // The penalty goes straight into the running count. For example, 12.34 s becomes 17.34
            // s, and the next tick reports about 17.35.
            countSeconds = countSeconds + 5;
            Toast.MakeText(this, StringTable.Get(8020), ToastLength.Short).Show();
            txtTimer.SetBackgroundResource(Resource.Drawable.GameListBack2);
            txtTimer.SetPadding(40, 40, 40, 40);
            // This is not awaited, so PlayError returns at once while the 0.8-second lock
            // continues on its own.
            DisableButtons();
        }

        /// <summary>
        /// All 20 buttons are toggled whatever the round size is. After the delay, this restores
        /// the timer background and padding that PlayError changed, and it re-enables every button.
        /// </summary>
        public async Task DisableButtons()
        {
            btn1.Enabled = false;
            btn2.Enabled = false;
            btn3.Enabled = false;
            btn4.Enabled = false;
            btn5.Enabled = false;
            btn6.Enabled = false;
            btn7.Enabled = false;
            btn8.Enabled = false;
            btn9.Enabled = false;
            btn10.Enabled = false;
            btn11.Enabled = false;
            btn12.Enabled = false;
            btn13.Enabled = false;
            btn14.Enabled = false;
            btn15.Enabled = false;
            btn16.Enabled = false;
            btn17.Enabled = false;
            btn18.Enabled = false;
            btn19.Enabled = false;
            btn20.Enabled = false;

            await Task.Delay(TimeSpan.FromSeconds(0.8));

            txtTimer.SetBackgroundResource(Resource.Drawable.news);
            txtTimer.SetPadding(20, 20, 20, 20);

            btn1.Enabled = true;
            btn2.Enabled = true;
            btn3.Enabled = true;
            btn4.Enabled = true;
            btn5.Enabled = true;
            btn6.Enabled = true;
            btn7.Enabled = true;
            btn8.Enabled = true;
            btn9.Enabled = true;
            btn10.Enabled = true;
            btn11.Enabled = true;
            btn12.Enabled = true;
            btn13.Enabled = true;
            btn14.Enabled = true;
            btn15.Enabled = true;
            btn16.Enabled = true;
            btn17.Enabled = true;
            btn18.Enabled = true;
            btn19.Enabled = true;
            btn20.Enabled = true;
        }

        public void OnCompletion(MediaPlayer mp)
        {
            mp.Reset();
            mp.Stop();
            mp.Release();
        }

        /// <summary>
        /// Because this is async void, callers cannot await it or see its exceptions. The score is
        /// stored only when Play Services are available. SendGame1Score runs in both cases, after
        /// the insert finishes when there is one.
        /// </summary>
        public async void SaveGame1Data()
        {
            bool playServicesAvailable = PlayServicesHelper.IsPlayServicesAvailable(this);

            if (playServicesAvailable)
            {
                Settings.Game1Model ap = new Settings.Game1Model()
                {
                    Time = decimalValue,
                    Level = SplashScreen.Game1Level,
                };

                string res = await Settings.InsertOrUpdateGame1Score(ap);
            }
            SendGame1Score();
        }

        void StartTimer()
        {
            // The timer raises Elapsed every 10 ms. Each tick counts as 0.01 s, so the shown time
            // follows the tick count rather than the clock.
            timer = new Timer();
            timer.Interval = 10;
            timer.Elapsed += OnTimerElapsed;
            timer.Enabled = true;
        }

        /// <summary>
        /// This does the same work as the 600-second branch in OnTimerElapsed, but it runs on the
        /// calling thread, so it should be called from the UI thread.
        /// </summary>
        void FinishGame()
        {
            timer.Stop();
            isGameTime = false;
            isGameOver = true;
            btnCheck.Text = StringTable.Get(3848);
            btnCheck.Visibility = ViewStates.Visible;
            MoveScroll();
        }

        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // The float keeps summing 0.01. For example, after 250 ticks it is about 2.5, and
            // decimalValue rounds it to 2.50 for saving.
            countSeconds += 0.01f;

            decimalValue = Math.Round((decimal)countSeconds, 2);

            RunOnUiThread(UpdateTimerText);

            // This caps the round at 600 seconds. The flags are set on the timer thread, and only
            // the view changes are posted to the UI thread.
            if (countSeconds >= 600)
            {
                timer.Stop();
                isGameTime = false;
                isGameOver = true;
                RunOnUiThread(() =>
                {
                    btnCheck.Text = StringTable.Get(3848);
                    btnCheck.Visibility = ViewStates.Visible;
                    MoveScroll();
                });
            }
        }

        public override void OnBackPressed()
        {
            // Back does nothing until the round is over. base.OnBackPressed is never called here,
            // so the activity stays open while saving.
            if (isGameOver)
            {
                if(player2 != null)
                player2.Release();

                // The timer text is captured before the loading popup appears and the save starts.
                gameData = txtTimer.Text;
                ShowPopUpLoading();
                SaveGame1Data();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            base.Dispose();
            System.GC.Collect();
        }
    }
}
