/*
 * Keeps an unfinished puzzle alive across pause and resume, and drives the tile-pairing game
 * itself. OnPause appends one progress record to an encrypted save file and to the shared
 * SplashScreen.GamesHold list. OnResume drops the newest GamesHold entry and rewrites the file
 * from that list. The Check button starts or ends a round. Each tile click fills HoldA, then
 * HoldB, and the pair is judged by StringAnswers.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Media;
using Android.Graphics;
using Android.Views.Animations;
using Android.Content.PM;

namespace English_Course
{
    public partial class GamePuzzle : Activity, MediaPlayer.IOnCompletionListener
    {
        protected override void OnPause()
        {
            // A finished game is not saved. isResumed is set only after a save, so OnResume later
            // removes only a record this activity added.
            if (!isGameDone)
            {
                SaveGameProgress();

                isResumed = true; // form resume
            }

            base.OnPause();
        }

        protected override void OnResume()
        {
            if (isResumed)
            {
                // Undoes the record written in OnPause, so resuming does not leave a stale hold
                // entry behind.
                RemoveLastGameHold();
            }

            base.OnResume();
        }

        void SaveGameProgress()
        {
            string saveRoot = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string saveFolder = Resources.GetString(Resource.String.file16);
            string savePath = System.IO.Path.Combine(saveRoot, saveFolder);
            string savePathTemp = System.IO.Path.Combine(saveRoot, "GludeDb.txt");

            // Existing saves are decrypted into the temp path, and the new line below is appended
            // after them. On a first save there is nothing to decrypt and the writer starts a new
            // temp file.
            if (System.IO.File.Exists(savePath))
                CryptoStuff.Decryption("fire", savePath, savePathTemp); // decrypt and read file

            System.IO.StreamWriter backetSave = new System.IO.StreamWriter(savePathTemp, true);
            try
            {
                // Joins word and meaning for tiles 0 to 7 into 16 comma-separated fields.
                // Game1Data must hold at least 8 entries, or ElementAt throws.
                string gameWords = SplashScreen.Game1Data.ElementAt(0).Word + "," + SplashScreen.Game1Data.ElementAt(0).WordMean + "," + SplashScreen.Game1Data.ElementAt(1).Word + "," + SplashScreen.Game1Data.ElementAt(1).WordMean + "," + SplashScreen.Game1Data.ElementAt(2).Word + "," + SplashScreen.Game1Data.ElementAt(2).WordMean + "," + SplashScreen.Game1Data.ElementAt(3).Word + "," + SplashScreen.Game1Data.ElementAt(3).WordMean + "," + SplashScreen.Game1Data.ElementAt(4).Word + "," + SplashScreen.Game1Data.ElementAt(4).WordMean + "," + SplashScreen.Game1Data.ElementAt(5).Word + "," + SplashScreen.Game1Data.ElementAt(5).WordMean + "," + SplashScreen.Game1Data.ElementAt(6).Word + "," + SplashScreen.Game1Data.ElementAt(6).WordMean + "," + SplashScreen.Game1Data.ElementAt(7).Word + "," + SplashScreen.Game1Data.ElementAt(7).WordMean;
                // From level 3 on, entries 8 and 9 are added as well, giving 20 fields. Game1Data
                // then needs at least 10 entries.
                if (Convert.ToInt16(thisGame.GameLevel) >= 3)
                {
                    gameWords = gameWords + "," + SplashScreen.Game1Data.ElementAt(8).Word + "," + SplashScreen.Game1Data.ElementAt(8).WordMean + "," + SplashScreen.Game1Data.ElementAt(9).Word + "," + SplashScreen.Game1Data.ElementAt(9).WordMean;
                }

                // The record is gameID, the Q01 marker, the word list, elapsed seconds and the
                // game-over flag, separated by "x-x-x". The same string goes into GamesHold, which
                // keeps the list and the file line-for-line in step.
                backetSave.WriteLine(gameID + "x-x-xQ01x-x-x" + gameWords + "x-x-x" + countSeconds.ToString() + "x-x-x" + isGameOver.ToString());
                SplashScreen.GamesHold.Add(gameID + "x-x-xQ01x-x-x" + gameWords + "x-x-x" + countSeconds.ToString() + "x-x-x" + isGameOver.ToString());
            }
            finally
            {
                if (backetSave != null)
                    ((IDisposable)backetSave).Dispose();
            }

            // Only the encrypted file is kept. The plaintext temp copy is deleted straight after.
            CryptoStuff.Encryption("fire", savePathTemp, savePath); //encrypt and sweep file
            System.IO.File.Delete(savePathTemp);
        }

        void RemoveLastGameHold()
        {
            string saveRoot = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string saveFolder = Resources.GetString(Resource.String.file16);
            string savePath = System.IO.Path.Combine(saveRoot, saveFolder);
            string savePathTemp = System.IO.Path.Combine(saveRoot, "GludeDb.txt");
            // Assumes the last list entry is the one this game added on pause. With an empty list,
            // i is -1 and RemoveAt throws.
            var i = SplashScreen.GamesHold.Count - 1;

            SplashScreen.GamesHold.RemoveAt(i);
            // The whole file is rebuilt from memory instead of being edited, so any line that is
            // not in GamesHold is lost.
            System.IO.File.WriteAllLines(savePathTemp, SplashScreen.GamesHold.ToArray());

            CryptoStuff.Encryption("fire", savePathTemp, savePath); //encrypt and sweep file
            System.IO.File.Delete(savePathTemp);
        }

        public void MoveScroll()
        {
            try
            {
                // Each call adds another ScrollToEnd handler to GlobalLayout. Any exception from
                // the subscription is swallowed.
                lnAll.ViewTreeObserver.GlobalLayout += ScrollToEnd;
            }
            catch
            {
            }
        }
        private void ShowPopUpLoading()
        {
            // Both loops run exactly once: each path ends in break. They only group the setup
            // steps.
            while (true)
            {
                var loadingView = ((LayoutInflater)GetSystemService(LayoutInflaterService)).Inflate(Resource.Layout.LoadingBlockL, null);
                // Full width and focusable, and outside touches do not dismiss it. The popup
                // blocks input until it is closed elsewhere.
                popupLoading = new PopupWindow(loadingView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
                popupLoading.Focusable = true;
                popupLoading.OutsideTouchable = false;

                TextView txtLoading = (TextView)loadingView.FindViewById(Resource.Id.loadingTxt);

                while (true)
                {
                    // When Lang is "Fa", the Persian text is shown in the app's shared font. Any
                    // other language gets the English text.
                    if (SplashScreen.Lang == "Fa")
                    {
                        txtLoading.Typeface = SplashScreen.font;
                        txtLoading.Text = "کمی صبر کنید...";
                        break;
                    }
                    else
                    {
                        txtLoading.Text = "Please wait...";
                        break;
                    }
                }

                popupLoading.ShowAtLocation(lnAll, GravityFlags.Center, 0, 0);
                break;
            }
        }
        bool IsThisGame(Game game)
        {
            return game.GameID == gameID;
        }
        void RunMoveScroll()
        {
            MoveScroll();
        }

        void PrepareGame()
        {
            Reset();
            StartTimer();
        }

        void BtnCheck_Click(object sender, EventArgs e)
        {
            // The button hides on both paths, and isGameTime turns on tile clicks for the round.
            btnCheck.Visibility = ViewStates.Gone;
            isGameTime = true;

            if (isGameOver == true)
            {
                // Keeps the shown timer text before the loading popup covers the screen and
                // SaveGame1Data stores the result.
                gameData = txtTimer.Text;
                ShowPopUpLoading();
                SaveGame1Data();
            }
            else
            {
                PrepareGame();

                // The tile count depends on the exact codeID: 12, 16 or 20. Any other codeID loads
                // no buttons.
                if (codeID == "c_175f336313ca40af83f40fe4e818ca43")
                {
                    LoadButtons(12);
                }
                if (codeID == "c_5d4a58b5eefc484284ebb3771f88f9d3")
                {
                    LoadButtons(16);
                }
                if (codeID == "c_b7cefd83ed4548e6b30521e285c94cc8")
                {
                    LoadButtons(20);
                }
            }
        }

        void Btn1_Click(object sender, EventArgs e)
        {
            // Clicks before the round starts are ignored.
            if (isGameTime != true)
            {
                return;
            }

            // The first click of a pair only records the tile and highlights it.
            if (HoldA == string.Empty)
            {
                HoldA = btn1.Text;
                HoldABtnNumber = 1;
                btn1.SetBackgroundResource(Resource.Drawable.buttonTWSelected);
                return;
            }

            // While a second pick is still set, new clicks are ignored until Reset clears the
            // pair.
            if (HoldB != string.Empty)
            {
                return;
            }

            HoldB = btn1.Text;
            HoldBBtnNumber = 1;

            // Equal text means the same tile was picked again, so the selection is cancelled and
            // no answer is judged.
            if (HoldA == HoldB)
            {
                btn1.SetBackgroundResource(Resource.Drawable.buttonTW);
                Reset();
                return;
            }

            // The texts of the two picks are handed to StringAnswers, which decides whether they
            // form a word and meaning pair.
            IsCorrect = StringAnswers(HoldA, HoldB);
            if (IsCorrect)
            {
                Counter++;
                // FinishGame runs once the last pair is found. The lines below still run
                // afterwards, so the final pair is also hidden and counted. For example, with
                // ExamCount 8 the eighth match shows "8 / 8".
                if (Counter == ExamCount)
                {
                    FinishGame();
                }

                InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                pBar.Progress += ProgressSeek;
                PlaySuccess();
                txtCounter.Text = Counter + " / " + ExamCount;
            }
            else
            {
                // A wrong pair is marked and counted in WrongAnswers. Only the stored picks are
                // used here.
                MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                PlayError();
                WrongAnswers++;
            }
        }

        void Btn2_Click(object sender, EventArgs e)
        {
            if (isGameTime != true)
            {
                return;
            }

            // Same flow as Btn1_Click, with tile number 2.
            if (HoldA == string.Empty)
            {
                HoldA = btn2.Text;
                HoldABtnNumber = 2;
                btn2.SetBackgroundResource(Resource.Drawable.buttonTWSelected);
                return;
            }

            if (HoldB != string.Empty)
            {
                return;
            }

            HoldB = btn2.Text;
            HoldBBtnNumber = 2;

            if (HoldA == HoldB)
            {
                btn2.SetBackgroundResource(Resource.Drawable.buttonTW);
                Reset();
                return;
            }

            IsCorrect = StringAnswers(HoldA, HoldB);
            if (IsCorrect)
            {
                Counter++;
                if (Counter == ExamCount)
                {
                    FinishGame();
                }

                InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                pBar.Progress += ProgressSeek;
                PlaySuccess();
                txtCounter.Text = Counter + " / " + ExamCount;
            }
            else
            {
                MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                PlayError();
                WrongAnswers++;
            }
        }

        void Btn3_Click(object sender, EventArgs e)
        {
            if (isGameTime != true)
            {
                return;
            }

            // Same flow as Btn1_Click, with tile number 3.
            if (HoldA == string.Empty)
            {
                HoldA = btn3.Text;
                HoldABtnNumber = 3;
                btn3.SetBackgroundResource(Resource.Drawable.buttonTWSelected);
                return;
            }

            if (HoldB != string.Empty)
            {
                return;
            }

            HoldB = btn3.Text;
            HoldBBtnNumber = 3;

            if (HoldA == HoldB)
            {
                btn3.SetBackgroundResource(Resource.Drawable.buttonTW);
                Reset();
                return;
            }

            IsCorrect = StringAnswers(HoldA, HoldB);
            if (IsCorrect)
            {
                Counter++;
                if (Counter == ExamCount)
                {
                    FinishGame();
                }

                InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                pBar.Progress += ProgressSeek;
                PlaySuccess();
                txtCounter.Text = Counter + " / " + ExamCount;
            }
            else
            {
                MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                PlayError();
                WrongAnswers++;
            }
        }
    }
}
