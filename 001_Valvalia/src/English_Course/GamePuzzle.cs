/*
 * Sets up a puzzle game screen from intent extras and the game list held by SplashScreen, then
 * attaches click handlers and starts no play logic itself. OnCreate reads the game ID, an optional
 * saved time and game-over flag, and finds the matching Game. That game's level picks codeID, and
 * codeID alone sets ExamCount, the progress step and how many button rows are shown. Button labels
 * depend on SplashScreen.Lang and the game-over flag. A background task restyles the timer label
 * 1.5 seconds later through RunOnUiThread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Timers;
using Timer = System.Timers.Timer;
using Android.Animation;
using Android.Graphics.Drawables;
using Android.Net;
using Android.Webkit;
using Android.Telephony;
using Android.Locations;
using Android.Views.Animations;
using System.Threading;
using TextView = Android.Widget.TextView;
using Android.Views.InputMethods;
using System.Net.Sockets;



namespace English_Course
{
    [Activity(Label = "بازی پازل", Theme = "@android:style/Theme.Light.NoTitleBar.Fullscreen", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public partial class GamePuzzle : Activity, MediaPlayer.IOnCompletionListener
    {
        MediaPlayer player2;
        private Button btnCheck;
        ScrollView sv;
        LinearLayout lnAll, lin1, lin2, lin3, lin4, lin5;
        private Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn10, btn11, btn12, btn13, btn14, btn15, btn16, btn17,
            btn18, btn19, btn20;
        ClassLoadLesson cllesson;
        /// <summary>
        /// Jagged array of string rows; the row layout is not fixed by this code.
        /// </summary>
        string[][] dbl1;//لیست کلمات لو رفته
        /// <summary>
        /// Progress added per step toward pBar.Max of 10000; OnCreate pairs it with ExamCount so
        /// their product is 9996 or 10000.
        /// </summary>
        int ProgressSeek;
        private ProgressBar pBar;

        int Counter;
        int ExamCount;
        string HoldA;
        string HoldB;
        /// <summary>
        /// Button indexes stored beside the two held values HoldA and HoldB.
        /// </summary>
        int HoldABtnNumber, HoldBBtnNumber;

        Boolean IsCorrect;
        Android.Graphics.Color HoldColor, GreenColor, RedColor;


        String mainlevel;
        TextView txtCounter, txtTimer;
        int WrongAnswers;
        String gameID, codeID, gameData, ForS;
        String HoldTime;

        bool isGameOver, isGameDone;

        Game thisGame;

        bool isGameTime;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.gpuzzle);
            sv = FindViewById<ScrollView>(Resource.Id.scroll1);
            txtCounter = (TextView)FindViewById(Resource.Id.txtCounter);
            txtTimer = (TextView)FindViewById(Resource.Id.txtTimer);
            btnCheck = FindViewById<Button>(Resource.Id.btnCheck);
            lnAll = FindViewById<LinearLayout>(Resource.Id.lnAll);
            lin1 = FindViewById<LinearLayout>(Resource.Id.lin1);
            lin2 = FindViewById<LinearLayout>(Resource.Id.lin2);
            lin3 = FindViewById<LinearLayout>(Resource.Id.lin3);
            lin4 = FindViewById<LinearLayout>(Resource.Id.lin4);
            lin5 = FindViewById<LinearLayout>(Resource.Id.lin5);
            btn1 = FindViewById<Button>(Resource.Id.btn1);
            btn2 = FindViewById<Button>(Resource.Id.btn2);
            btn3 = FindViewById<Button>(Resource.Id.btn3);
            btn4 = FindViewById<Button>(Resource.Id.btn4);
            btn5 = FindViewById<Button>(Resource.Id.btn5);
            btn6 = FindViewById<Button>(Resource.Id.btn6);
            btn7 = FindViewById<Button>(Resource.Id.btn7);
            btn8 = FindViewById<Button>(Resource.Id.btn8);
            btn9 = FindViewById<Button>(Resource.Id.btn9);
            btn10 = FindViewById<Button>(Resource.Id.btn10);
            btn11 = FindViewById<Button>(Resource.Id.btn11);
            btn12 = FindViewById<Button>(Resource.Id.btn12);
            btn13 = FindViewById<Button>(Resource.Id.btn13);
            btn14 = FindViewById<Button>(Resource.Id.btn14);
            btn15 = FindViewById<Button>(Resource.Id.btn15);
            btn16 = FindViewById<Button>(Resource.Id.btn16);
            btn17 = FindViewById<Button>(Resource.Id.btn17);
            btn18 = FindViewById<Button>(Resource.Id.btn18);
            btn19 = FindViewById<Button>(Resource.Id.btn19);
            btn20 = FindViewById<Button>(Resource.Id.btn20);
            pBar = FindViewById<ProgressBar>(Resource.Id.pBar);


            if (SplashScreen.MyTheme == "Dark")
            {
                sv.SetBackgroundResource(Resource.Drawable.lesson_bgrdDark);
            }
            else if (SplashScreen.MyTheme == "Dark")
            {
                sv.SetBackgroundResource(Resource.Drawable.puzzle_bgrdDark);
            }


            // Values are read with casts, so a missing or differently typed extra gives null or
            // throws here.
            gameID = (String)Intent.Extras.Get("gID");
            ForS = (String)Intent.Extras.Get("txt");
            HoldTime = (String)Intent.Extras.Get("at");

            // The saved time and game-over flag are read only when "at" is present; otherwise
            // isGameOver stays false and the timer text is left as laid out.
            if (HoldTime != null)
            {
                // The saved value is read as minutes: "2.333" is rounded to 2.33, which is 139.8
                // seconds and shows "02:19". The mm format shows only the minutes part, so 75
                // minutes shows "15:00".
                countSeconds = float.Parse(HoldTime);
                decimalValue = Math.Round((decimal)countSeconds, 2);
                ts = TimeSpan.FromMinutes(Decimal.ToDouble(decimalValue));
                txtTimer.Text = ts.ToString(@"mm\:ss");
                isGameOver = (bool)Intent.Extras.Get("isOver");

                if (isGameOver)
                {
                    btnCheck.Text = "Game Over";
                }
            }


            // Looks up the game by ID; its GameLevel must parse as a 16-bit integer in the checks
            // below.
            thisGame = SplashScreen.Games.FirstOrDefault(t => t.GameID == gameID);

            // Level 1 takes the first code, level 3 or higher the second, and every other value,
            // such as 2, 0 or a negative, takes the third.
            if (Convert.ToInt16(thisGame.GameLevel) == 1)
            {
                codeID = "c_175f336313ca40af83f40fe4e818ca43";
            }
            else if (Convert.ToInt16(thisGame.GameLevel) >= 3)
            {
                codeID = "c_b7cefd83ed4548e6b30521e285c94cc8";
            }
            else
            {
                codeID = "c_5d4a58b5eefc484284ebb3771f88f9d3";
            }


            pBar.Max = 10000;
            // Each branch sets ExamCount, hides rows not needed and sizes each visible row from
            // its first button plus 20: 6 uses rows 1 to 3, 8 uses rows 1 to 4, 10 uses all five.
            if (codeID == "c_175f336313ca40af83f40fe4e818ca43")
            {
                ExamCount = 6;
                lin4.Visibility = ViewStates.Gone;
                lin5.Visibility = ViewStates.Gone;
                ProgressSeek = 1666;
                pBar.Progress = 0;

                // If a button uses wrap_content, its layout height is -2, so the row is set to 18
                // pixels.
                lin1.LayoutParameters.Height = btn1.LayoutParameters.Height + 20;
                lin2.LayoutParameters.Height = btn5.LayoutParameters.Height + 20;
                lin3.LayoutParameters.Height = btn9.LayoutParameters.Height + 20;
            }
            else if (codeID == "c_5d4a58b5eefc484284ebb3771f88f9d3")
            {
                ExamCount = 8;
                lin5.Visibility = ViewStates.Gone;
                ProgressSeek = 1250;
                pBar.Progress = 0;

                lin1.LayoutParameters.Height = btn1.LayoutParameters.Height + 20;
                lin2.LayoutParameters.Height = btn5.LayoutParameters.Height + 20;
                lin3.LayoutParameters.Height = btn9.LayoutParameters.Height + 20;
                lin4.LayoutParameters.Height = btn13.LayoutParameters.Height + 20;
            }
            else if (codeID == "c_b7cefd83ed4548e6b30521e285c94cc8")
            {
                ExamCount = 10;
                ProgressSeek = 1000;
                pBar.Progress = 0;

                lin1.LayoutParameters.Height = btn1.LayoutParameters.Height + 20;
                lin2.LayoutParameters.Height = btn5.LayoutParameters.Height + 20;
                lin3.LayoutParameters.Height = btn9.LayoutParameters.Height + 20;
                lin4.LayoutParameters.Height = btn13.LayoutParameters.Height + 20;
                lin5.LayoutParameters.Height = btn17.LayoutParameters.Height + 20;
            }




            // Shows progress as "Counter of ExamCount"; Counter starts at 0, so the first text is
            // "0 از 6", "0 از 8" or "0 از 10".
            RunOnUiThread(() => { txtCounter.Text = Counter.ToString() + " از " + ExamCount.ToString(); });
            txtCounter.Text = Counter.ToString() + " از " + ExamCount.ToString();


            player2 = new MediaPlayer();


            // Any language other than exactly "fa", including "fa-IR", gets the English label
            // unless the game is over.
            if (SplashScreen.Lang != "fa" && !isGameOver)
            {
                btnCheck.Text = "Check Answer";
            }

            // Tapping the outer layout calls Reset2.
            lnAll.Click += delegate
                {
                    Reset2();
                };

            if (SplashScreen.Lang == "fa" && !isGameOver)
                btnCheck.Text = "بررسی جواب";

            // "fa-IR" gets only the custom typeface; its label stays English from the check above.
            if (SplashScreen.Lang == "fa-IR")
            {
                btnCheck.Typeface = SplashScreen.font;
            }


            btnCheck.Click += BtnCheck_Click;
            btn1.Click += Btn1_Click;
            btn2.Click += Btn2_Click;
            btn3.Click += Btn3_Click;
            btn4.Click += Btn4_Click;
            btn5.Click += Btn5_Click;
            btn6.Click += Btn6_Click;
            btn7.Click += Btn7_Click;
            btn8.Click += Btn8_Click;
            btn9.Click += Btn9_Click;
            btn10.Click += Btn10_Click;
            btn11.Click += btn11_Click;
            btn12.Click += btn12_Click;
            btn13.Click += btn13_Click;
            btn14.Click += btn14_Click;
            btn15.Click += btn15_Click;
            btn16.Click += btn16_Click;
            btn17.Click += btn17_Click;
            btn18.Click += btn18_Click;
            btn19.Click += btn19_Click;
            btn20.Click += btn20_Click;
            // The task runs on the thread pool, so the view changes are posted to the UI thread
            // after the 1500 ms delay.
            var attachmentsTask = System.Threading.Tasks.Task.Run(async () =>
            {
                await System.Threading.Tasks.Task.Delay(1500);
                RunOnUiThread(() =>
                {
                    txtTimer.SetBackgroundResource(Resource.Drawable.btngra);
                    // Padding values are in pixels, not density-independent units.
                    txtTimer.SetPadding(40, 40, 40, 40);
                });
            });
        }




        int anim, space;
        PopupWindow popupLoading;


        /// <summary>
        /// Keeps the saved time rounded to two decimals; OnCreate converts it to ts for the mm:ss
        /// display.
        /// </summary>
        decimal decimalValue;
        TimeSpan ts;


        bool isResumed;

        Android.Animation.ObjectAnimator animator;


        Random rr;

        List<int> randomnumbersA;
        List<string> words;
        string[][] Temp;
        Timer timer;

        /// <summary>
        /// Parsed from the "at" extra and treated as minutes in OnCreate.
        /// </summary>
        float countSeconds;
    }
}
