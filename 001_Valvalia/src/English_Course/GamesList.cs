/*
 * Shows the state of one two-player match of five rounds and lets this device's player start the
 * next round or surrender. OnCreate binds the views and calls LoadGameList, which finds the match
 * and works out this player's side. ShowResults then replays each round's stored results, adds up
 * points and moves whichQuestion to the round after the last one both players finished. The start
 * button either rebuilds that round from a saved record in SplashScreen.GamesHold or asks the
 * SignalR hub for questions; a broadcast handler then stores them in SplashScreen and opens the
 * round's activity. Surrender goes through a confirm popup, then AcceptLose and ApplyLose.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Content.PM;
using Android.Graphics;
using Android.Content;
using Android.Animation;
using Android.Net;
using System;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Hubs;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Linq;
using System.Timers;

namespace English_Course
{
    [Activity(Label = "Games", Theme = "@android:style/Theme.Light.NoTitleBar.Fullscreen", ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class GamesList : Activity
    {

        /// <summary>
        /// The match shown by this screen, taken from SplashScreen.Games by the "gID" extra in
        /// LoadGameList; every later step reads its IDs, level, turn and results from here.
        /// </summary>
        Game thisGame;
        /// <summary>
        /// The other player's details, looked up by whichever device ID is not this device's; null
        /// when SplashScreen.OppUsers has no match, which ShowPlayersInfo tolerates.
        /// </summary>
        UserDetail OppUser;

        LinearLayout lnBack;
        private Button btnStart;
        private Button btnLose;
        private TextView txtYourName;
        private TextView txtYourLevel;
        private TextView txtOppName;
        private TextView txtOppLevel;
        private TextView txtPointYou;
        private TextView txtPointOpp;
        private ImageButton btnIconYou;
        private ImageButton btnIconOpp;
        private TextView txtQRate;
        private LinearLayout lnGame1;
        private LinearLayout lnGame2;
        private LinearLayout lnGame3;
        private LinearLayout lnGame4;
        private LinearLayout lnGame5;
        private TextView txtGame1;
        private TextView txtGame2;
        private TextView txtGame3;
        private TextView txtGame4;
        private TextView txtGame5;
        private LinearLayout linResultYouG1;
        private LinearLayout linResultOppG1;
        private TextView txtResultOppG1;
        private TextView txtResultYouG1;
        private ImageView imgG2YouA1;
        private ImageView imgG2YouA2;
        private ImageView imgG2YouA3;
        private ImageView imgG2OppA1;
        private ImageView imgG2OppA2;
        private ImageView imgG2OppA3;
        private LinearLayout linResultYouG3;
        private LinearLayout linResultOppG3;
        private TextView txtResultOppG3;
        private TextView txtResultYouG3;
        private ImageView imgG4YouA1;
        private ImageView imgG4YouA2;
        private ImageView imgG4YouA3;
        private ImageView imgG4OppA1;
        private ImageView imgG4OppA2;
        private ImageView imgG4OppA3;
        private LinearLayout linResultYouG5;
        private LinearLayout linResultOppG5;
        private TextView txtResultOppG5;
        private TextView txtResultYouG5;

        private string mode;
        private string gameID;
        /// <summary>
        /// Code of the round to open next. It starts at "Q01", and each ApplyGameNResult moves it
        /// forward only when both players' results for that round are present. BtnStart_Click and
        /// ResumeHeldGame rely on ShowResults having set it first.
        /// </summary>
        private string whichQuestion = "Q01";
        /// <summary>
        /// Running totals built up by the ApplyGameNResult calls in ShowResults. A won comparison
        /// round gives 2, a tie gives 1 each, and each correct answer in rounds two and four gives
        /// 1. Nothing here resets them, so a second ShowResults pass would add onto the first.
        /// </summary>
        private int yourPoint;
        private int oppPoint;

        /// <summary>
        /// Each round's stored result split on a comma. Index 0 belongs to the "S" side and index 1
        /// to the "X" side, as ShowResults reads them.
        /// </summary>
        private string[] G1Result;
        private string[] G2Result;
        private string[] G3Result;
        private string[] G4Result;
        private string[] G5Result;
        private string[] G6Result;

        /// <summary>
        /// popupLoading blocks input while a hub call is in flight and is dismissed by the failure
        /// handlers or ApplyLose; popupWindow is the surrender confirmation.
        /// </summary>
        private PopupWindow popupLoading, popupWindow;

        /// <summary>
        /// "S" when this device is thisGame.DeviceID1, otherwise "X". It is compared with GameTurn,
        /// decides which half of each result pair is "yours", and is forwarded to every round
        /// activity as the "txt" extra.
        /// </summary>
        private string ForS;
        /// <summary>
        /// Result code sent with SendLoser; BtnAccept_Click sets it just before calling AcceptLose.
        /// </summary>
        private string resultLose;

        /// <summary>
        /// Parts of the saved record found by FindHeldGame: round code (WGame), question payload,
        /// time and finished flag. GameHoldResult is filled later by SetGame2Data or SetGame4Data
        /// from the payload's last part.
        /// </summary>
        private string GameHoldStr;
        private string GameHoldTime;
        private string GameHoldResult;
        private string GameHoldisOver;
        private string WGame;
        /// <summary>
        /// Position of the matched record in SplashScreen.GamesHold, used by RemoveGameHold. It
        /// stays valid only while that list is not changed in between.
        /// </summary>
        private int holdIndex;

        /// <summary>
        /// Targets for the slow scroll in LnBack_GlobalLayout; anim holds the layout height used as
        /// the scroll destination.
        /// </summary>
        ScrollView scB;
        ObjectAnimator animator;
        int anim;
        int space;


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.List_Games);

            // Every view is bound before LoadGameList runs, because LoadGameList and ShowResults
            // write into these views straight away.
            lnBack = FindViewById<LinearLayout>(Resource.Id.list_back);
            btnStart = FindViewById<Button>(Resource.Id.start);
            txtQRate = FindViewById<TextView>(Resource.Id.textrate);
            btnLose = FindViewById<Button>(Resource.Id.fail);
            txtYourName = FindViewById<TextView>(Resource.Id.textname1);
            txtYourLevel = FindViewById<TextView>(Resource.Id.textlevel1);
            txtOppName = FindViewById<TextView>(Resource.Id.textname2);
            txtOppLevel = FindViewById<TextView>(Resource.Id.textlevel2);
            txtPointYou = FindViewById<TextView>(Resource.Id.textpoint1);
            txtPointOpp = FindViewById<TextView>(Resource.Id.textpoint2);
            btnIconYou = FindViewById<ImageButton>(Resource.Id.listicon1);
            btnIconOpp = FindViewById<ImageButton>(Resource.Id.listicon2);
            lnGame1 = FindViewById<LinearLayout>(Resource.Id.game01);
            lnGame2 = FindViewById<LinearLayout>(Resource.Id.game02);
            lnGame3 = FindViewById<LinearLayout>(Resource.Id.game03);
            lnGame4 = FindViewById<LinearLayout>(Resource.Id.game04);
            lnGame5 = FindViewById<LinearLayout>(Resource.Id.game05);
            linResultYouG1 = FindViewById<LinearLayout>(Resource.Id.lin_g1_result_you);
            linResultOppG1 = FindViewById<LinearLayout>(Resource.Id.lin_g1_result_opp);
            txtGame1 = FindViewById<TextView>(Resource.Id.txt_game1);
            txtGame2 = FindViewById<TextView>(Resource.Id.txt_game2);
            txtGame3 = FindViewById<TextView>(Resource.Id.txt_game3);
            txtGame4 = FindViewById<TextView>(Resource.Id.txt_game4);
            txtGame5 = FindViewById<TextView>(Resource.Id.txt_game5);
            txtResultOppG1 = FindViewById<TextView>(Resource.Id.results_opp1);
            txtResultYouG1 = FindViewById<TextView>(Resource.Id.results_your1);
            imgG2YouA1 = FindViewById<ImageView>(Resource.Id.e1);
            imgG2YouA2 = FindViewById<ImageView>(Resource.Id.e2);
            imgG2YouA3 = FindViewById<ImageView>(Resource.Id.e3);
            imgG2OppA1 = FindViewById<ImageView>(Resource.Id.e1opp);
            imgG2OppA2 = FindViewById<ImageView>(Resource.Id.e2opp);
            imgG2OppA3 = FindViewById<ImageView>(Resource.Id.e3opp);
            linResultYouG3 = FindViewById<LinearLayout>(Resource.Id.lin_g3_result_you);
            linResultOppG3 = FindViewById<LinearLayout>(Resource.Id.lin_g3_result_opp);
            txtResultOppG3 = FindViewById<TextView>(Resource.Id.results_opp3);
            txtResultYouG3 = FindViewById<TextView>(Resource.Id.results_your3);
            imgG4YouA1 = FindViewById<ImageView>(Resource.Id.e14);
            imgG4YouA2 = FindViewById<ImageView>(Resource.Id.e24);
            imgG4YouA3 = FindViewById<ImageView>(Resource.Id.e34);
            imgG4OppA1 = FindViewById<ImageView>(Resource.Id.e1opp4);
            imgG4OppA2 = FindViewById<ImageView>(Resource.Id.e2opp4);
            imgG4OppA3 = FindViewById<ImageView>(Resource.Id.e3opp4);
            linResultYouG5 = FindViewById<LinearLayout>(Resource.Id.lin_g5_result_you);
            linResultOppG5 = FindViewById<LinearLayout>(Resource.Id.lin_g5_result_opp);
            txtResultOppG5 = FindViewById<TextView>(Resource.Id.results_opp5);
            txtResultYouG5 = FindViewById<TextView>(Resource.Id.results_your5);
            scB = FindViewById<ScrollView>(Resource.Id.scBack);

            // In Persian mode the visible buttons and text views get the shared SplashScreen.font;
            // other languages keep the layout's typeface.
            if (SplashScreen.Lang == "fa")
            {
                btnStart.Typeface = SplashScreen.font;
                btnLose.Typeface = SplashScreen.font;

                txtGame1.Typeface = SplashScreen.font;
                txtGame2.Typeface = SplashScreen.font;
                txtGame3.Typeface = SplashScreen.font;
                txtGame4.Typeface = SplashScreen.font;
                txtGame5.Typeface = SplashScreen.font;

                txtResultYouG1.Typeface = SplashScreen.font;
                txtResultOppG1.Typeface = SplashScreen.font;
                txtResultYouG3.Typeface = SplashScreen.font;
                txtResultOppG3.Typeface = SplashScreen.font;
                txtResultYouG5.Typeface = SplashScreen.font;
                txtResultOppG5.Typeface = SplashScreen.font;

                txtYourName.Typeface = SplashScreen.font;
                txtYourLevel.Typeface = SplashScreen.font;
                txtOppName.Typeface = SplashScreen.font;
                txtOppLevel.Typeface = SplashScreen.font;
                txtQRate.Typeface = SplashScreen.font;
            }

            // Both extras must be present, since Get on a missing key yields null and ToString
            // then throws.
            mode = Intent.Extras.Get("mode").ToString();
            gameID = Intent.Extras.Get("gID").ToString();

            // Fills the screen and sets ForS, whichQuestion and the point totals, which the click
            // handlers attached below all depend on.
            LoadGameList(gameID);

            btnStart.Click += BtnStart_Click;

            btnLose.Click += BtnLose_Click;

            // Queues MoveScroll on the UI thread. MoveScroll hooks the scroll animation to a
            // layout pass, so it uses the measured height of lnBack.
            base.RunOnUiThread(ScrollToEnd);
        }


        /// <summary>
        /// اجرای بررسی اتصال اینترنت در یک ترد جداگانه
        /// </summary>
        private void StartConnectionCheck()
        {
            // Runs CheckConnection on a new thread so the network probe stays off the UI thread;
            // its result comes back through RunOnUiThread.
            new Thread(CheckConnection).Start();
        }


        /// <summary>
        /// عملیات شروع بازی هنگام اتصال به سرور
        /// </summary>

        public async void StartGameQuestion()
        {
            // Replaces the shared SplashScreen.gameHub and gameProxy with a new connection. All
            // five broadcast handlers are registered before Start and Invoke, so a reply to
            // SendQuestion is not missed. Whichever handler fires stores the questions and leaves
            // this activity.
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            SplashScreen.gameProxy.On<List<Game1>>("BroadcastGame1Questions", OnGame1Questions);
            SplashScreen.gameProxy.On<List<Game2>>("BroadcastGame2Questions", OnGame2Questions);
            SplashScreen.gameProxy.On<Game3>("BroadcastGame3Questions", OnGame3Questions);
            SplashScreen.gameProxy.On<List<Game4>>("BroadcastGame4Questions", OnGame4Questions);
            SplashScreen.gameProxy.On<Game5>("BroadcastGame5Questions", OnGame5Questions);
            try
            {
                // Awaited so the connection is up before SendQuestion is invoked on the proxy.
                await SplashScreen.gameHub.Start();
            }
            catch
            {
                // A failed connect or invoke shows a toast and dismisses popupLoading. The caller
                // must therefore have shown that popup first, as BtnStart_Click and ResumeHeldGame
                // do.
                this.RunOnUiThread(() => OnHubStartFailed());
                return;
            }
            try
            {
                // Asks the server for the round named by whichQuestion at this match's level. The
                // questions arrive as a BroadcastGameN call, not as this call's result.
                await SplashScreen.gameProxy.Invoke("SendQuestion", whichQuestion, thisGame.GameLevel);
            }
            catch
            {
                this.RunOnUiThread(() => OnSendQuestionFailed());
                return;
            }
        }


        /// <summary>
        /// عملیات اتمام بازی هنگام مغلوب شدن
        /// </summary>
        public async void AcceptLose()
        {
            // Same connect-then-invoke pattern as StartGameQuestion. It listens for
            // "OnAcceptLose", whose list of games is handled by OnLoseAccepted.
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            SplashScreen.gameProxy.On<List<Game>>("OnAcceptLose", OnLoseAccepted);
            try
            {
                await SplashScreen.gameHub.Start();
            }
            catch
            {
                // Failures here follow the same toast-and-dismiss path, so popupLoading must
                // already be showing.
                this.RunOnUiThread(() => OnLoseHubStartFailed());
                return;
            }
            try
            {
                // Sends this device's tick, the match ID and resultLose, which BtnAccept_Click
                // sets before calling this method.
                await SplashScreen.gameProxy.Invoke("SendLoser", SplashScreen.tick, gameID, resultLose);
            }
            catch
            {
                this.RunOnUiThread(() => OnSendLoserFailed());
                return;
            }
        }


        /// <summary>
        /// بارگذاری لیست بازی ها
        /// </summary>
        /// <param name="gID"></param>
        public void LoadGameList(string gID)
        {
            // gID must match an entry in SplashScreen.Games; the lines below read thisGame
            // directly.
            thisGame = SplashScreen.Games.FirstOrDefault(x => x.GameID == gID);

            if (SplashScreen.Lang == "fa")
                txtQRate.Text = "ضریب بازی : " + thisGame.GameLevel;
            else
                txtQRate.Text = "Rate : " + thisGame.GameLevel;

            string oppDeviceID = "";

            // Side detection. If DeviceID1 equals this device's SplashScreen.tick, this player is
            // "S" and the opponent is DeviceID2; otherwise this player is "X" and the opponent is
            // DeviceID1.
            if (thisGame.DeviceID1 == SplashScreen.tick)
            {
                oppDeviceID = thisGame.DeviceID2;
                ForS = "S";
            }
            else
            {
                oppDeviceID = thisGame.DeviceID1;
                ForS = "X";
            }

            OppUser = SplashScreen.OppUsers.FirstOrDefault(x => x.DeviceID == oppDeviceID);
            ShowPlayersInfo();

            // The start button stays active only when GameTurn equals this player's side;
            // otherwise it is disabled and greyed out. ShowResults below may disable it again and
            // replace its text when the match is over.
            if (thisGame.GameTurn == ForS)
            {
                if (SplashScreen.Lang == "fa")
                    btnStart.Text = "شروع پاسخ گویی";
                else
                    btnStart.Text = "Start ...";
            }
            else
            {
                btnStart.Enabled = false;
                btnStart.SetTextColor(Color.LightGray);
                if (SplashScreen.Lang == "fa")
                    btnStart.Text = "منتظر حریف";
                else
                    btnStart.Text = "Start";
            }

            if (SplashScreen.Lang == "fa")
                btnLose.Text = "انصراف از بازی";
            else
                btnLose.Text = "Surrender";

            // Runs last because it needs ForS and, for finished matches, overwrites the button
            // states set above.
            ShowResults(ForS);
        }


        /// <summary>
        /// نمایش اطلاعات بازیکنان
        /// </summary>

        private void ShowPlayersInfo()
        {
            // Own details come from SplashScreen.CurrentUser. The opponent fields use ?. so a null
            // OppUser leaves them blank, and the opponent icon is set only when OppUser exists.
            txtYourName.Text = SplashScreen.CurrentUser.UserName;
            txtYourLevel.Text = SplashScreen.CurrentUser.UserPoints;
            btnIconYou.SetImageResource(SetImaging(SplashScreen.CurrentUser.UserIcon));

            txtOppName.Text = OppUser?.UserName;
            txtOppLevel.Text = OppUser?.UserPoints;
            if (OppUser != null)
                btnIconOpp.SetImageResource(SetImaging(OppUser.UserIcon));
        }


        /// <summary>
        /// نمایش نتایج بازی
        /// </summary>
        /// <param name="player"> نقش بازیکن در بازی</param>

        private void ShowResults(string player)
        {

            // Each GameNR string must contain a comma, because both [0] and [1] are read. For
            // example, "1:05,X" gives ["1:05", "X"].
            G1Result = thisGame.Game1R.Split(',');
            G2Result = thisGame.Game2R.Split(',');
            G3Result = thisGame.Game3R.Split(',');
            G4Result = thisGame.Game4R.Split(',');
            G5Result = thisGame.Game5R.Split(',');

            string result = thisGame.GameResult;

            // For "S" the pairs are passed as (index 0, index 1); for "X" they are swapped, so
            // each ApplyGameNResult always receives (yours, opps). Rounds run in order 1 to 5, so
            // whichQuestion ends on the round after the highest one both players finished. With
            // rounds one and two complete and round three "X,X", it ends at "Q03".
            if (player == "S")
            {
                ApplyGame1Result(G1Result[0], G1Result[1]);
                ApplyGame2Result(G2Result[0], G2Result[1]);
                ApplyGame3Result(G3Result[0], G3Result[1]);
                ApplyGame4Result(G4Result[0], G4Result[1]);
                ApplyGame5Result(G5Result[0], G5Result[1]);

                // "Q00" means the match is still running; any other code hides surrender and
                // disables start. For the "S" side "Q01" shows a win and "Q02" a loss; the else
                // branch mirrors this for "X"; "Q03" is a draw for both.
                if (result != "Q00")
                {
                    btnLose.Visibility = ViewStates.Gone;
                    btnStart.Enabled = false;

                    if (result == "Q01")
                    {
                        if (SplashScreen.Lang == "fa")
                            btnStart.Text = "شما برنده شدید";
                        else
                            btnStart.Text = "You Win";
                    }
                    if (result == "Q02")
                    {
                        if (SplashScreen.Lang == "fa")
                            btnStart.Text = "شما مغلوب شدید";
                        else
                            btnStart.Text = "You Lose";
                    }
                    if (result == "Q03")
                    {
                        if (SplashScreen.Lang == "fa")
                            btnStart.Text = "بازی مساوی شد";
                        else
                            btnStart.Text = "Draw";
                    }
                }
            }
            else
            {
                ApplyGame1Result(G1Result[1], G1Result[0]);
                ApplyGame2Result(G2Result[1], G2Result[0]);
                ApplyGame3Result(G3Result[1], G3Result[0]);
                ApplyGame4Result(G4Result[1], G4Result[0]);
                ApplyGame5Result(G5Result[1], G5Result[0]);

                if (result != "Q00")
                {
                    btnLose.Visibility = ViewStates.Gone;
                    btnStart.Enabled = false;

                    if (result == "Q02")
                    {
                        if (SplashScreen.Lang == "fa")
                            btnStart.Text = "شما برنده شدید";
                        else
                            btnStart.Text = "You Win";
                    }
                    if (result == "Q01")
                    {
                        if (SplashScreen.Lang == "fa")
                            btnStart.Text = "شما مغلوب شدید";
                        else
                            btnStart.Text = "You Lose";
                    }
                    if (result == "Q03")
                    {
                        if (SplashScreen.Lang == "fa")
                            btnStart.Text = "بازی مساوی شد";
                        else
                            btnStart.Text = "Draw";
                    }
                }
            }

            // The totals are written once, after all five rounds have added to them.
            txtPointYou.Text = yourPoint.ToString();
            txtPointOpp.Text = oppPoint.ToString();
        }


        /// <summary>
        /// پیاده سازی بازی اول
        /// </summary>
        /// <param name="yours"> نتیجه شما</param>
        /// <param name="opps"> نتیجه حریف</param>
        private void ApplyGame1Result(string yours, string opps)
        {
            // Surrender stays disabled until both players have a round-one result; only the full
            // comparison branch below re-enables it.
            btnLose.Enabled = false;

            // "X" marks a result not given yet. If both are missing, only your side shows "X". If
            // only yours is missing, the opponent's shows "?"; if only the opponent's is missing,
            // it shows "-". All three cases leave both panels on game_13, add no points and keep
            // whichQuestion unchanged.
            if ((yours == "X") && (opps == "X"))
            {
                txtResultYouG1.Text = yours;
                linResultYouG1.SetBackgroundResource(Resource.Drawable.game_13);
                linResultOppG1.SetBackgroundResource(Resource.Drawable.game_13);
                return;
            }
            if (yours == "X")
            {
                txtResultYouG1.Text = yours;
                txtResultOppG1.Text = "?";
                linResultYouG1.SetBackgroundResource(Resource.Drawable.game_13);
                linResultOppG1.SetBackgroundResource(Resource.Drawable.game_13);
                return;
            }
            if (opps == "X")
            {
                txtResultYouG1.Text = yours;
                txtResultOppG1.Text = "-";
                linResultYouG1.SetBackgroundResource(Resource.Drawable.game_13);
                linResultOppG1.SetBackgroundResource(Resource.Drawable.game_13);
                return;
            }

            btnLose.Enabled = true;
            txtResultYouG1.Text = yours;
            txtResultOppG1.Text = opps;
            // Colons are stripped before parsing, so "1:05" becomes 105 and "0:58" becomes 58; the
            // smaller number wins. Here 58 < 105 gives the "0:58" side 2 points, game_14 on its
            // panel and game_15 on the other. Equal values give 1 point each and game_14 on both
            // panels.
            float p = float.Parse(yours.Replace(":", ""));
            float p1 = float.Parse(opps.Replace(":", ""));
            if (p < p1)
            {
                linResultYouG1.SetBackgroundResource(Resource.Drawable.game_14);
                linResultOppG1.SetBackgroundResource(Resource.Drawable.game_15);
                yourPoint += 2;
            }
            else if (p1 < p)
            {
                linResultYouG1.SetBackgroundResource(Resource.Drawable.game_15);
                linResultOppG1.SetBackgroundResource(Resource.Drawable.game_14);
                oppPoint += 2;
            }
            else
            {
                linResultYouG1.SetBackgroundResource(Resource.Drawable.game_14);
                linResultOppG1.SetBackgroundResource(Resource.Drawable.game_14);
                yourPoint++;
                oppPoint++;
            }

            // Reached only when both results were numbers, so the next round becomes the one to
            // open.
            whichQuestion = "Q02";
        }


        /// <summary>
        /// پیاده سازی بازی دوم
        /// </summary>
        /// <param name="yours"> پاسخ های شما</param>
        /// <param name="opps"> پاسخ های حریف</param>
        private void ApplyGame2Result(string yours, string opps)
        {

            // Each side is a string of at least three characters, one per question. '0' draws
            // game_15, '1' draws game_14 and adds a point, '2' draws game_13 without a point, and
            // any other character changes nothing. For example, "120" adds 1 point.
            char[] p = yours.ToCharArray();
            char[] p1 = opps.ToCharArray();

            // Until you have answered ("XXX"), nothing of this round is drawn, not even the
            // opponent's answers.
            if (yours == "XXX")
                return;

            // If only the opponent has not answered, your three marks and points are shown. The
            // method then returns before whichQuestion moves on.
            if (opps == "XXX")
            {
                if (p[0] == '0')
                    imgG2YouA1.SetBackgroundResource(Resource.Drawable.game_15);
                else if (p[0] == '1')
                {
                    imgG2YouA1.SetBackgroundResource(Resource.Drawable.game_14);
                    yourPoint++;
                }
                else if (p[0] == '2')
                    imgG2YouA1.SetBackgroundResource(Resource.Drawable.game_13);

                if (p[1] == '0')
                    imgG2YouA2.SetBackgroundResource(Resource.Drawable.game_15);
                else if (p[1] == '1')
                {
                    imgG2YouA2.SetBackgroundResource(Resource.Drawable.game_14);
                    yourPoint++;
                }
                else if (p[1] == '2')
                    imgG2YouA2.SetBackgroundResource(Resource.Drawable.game_13);

                if (p[2] == '0')
                    imgG2YouA3.SetBackgroundResource(Resource.Drawable.game_15);
                else if (p[2] == '1')
                {
                    imgG2YouA3.SetBackgroundResource(Resource.Drawable.game_14);
                    yourPoint++;
                }
                else if (p[2] == '2')
                    imgG2YouA3.SetBackgroundResource(Resource.Drawable.game_13);

                return;
            }

            if (p[0] == '0')
                imgG2YouA1.SetBackgroundResource(Resource.Drawable.game_15);
            else if (p[0] == '1')
            {
                imgG2YouA1.SetBackgroundResource(Resource.Drawable.game_14);
                yourPoint++;
            }
            else if (p[0] == '2')
                imgG2YouA1.SetBackgroundResource(Resource.Drawable.game_13);

            if (p[1] == '0')
                imgG2YouA2.SetBackgroundResource(Resource.Drawable.game_15);
            else if (p[1] == '1')
            {
                imgG2YouA2.SetBackgroundResource(Resource.Drawable.game_14);
                yourPoint++;
            }
            else if (p[1] == '2')
                imgG2YouA2.SetBackgroundResource(Resource.Drawable.game_13);

            if (p[2] == '0')
                imgG2YouA3.SetBackgroundResource(Resource.Drawable.game_15);
            else if (p[2] == '1')
            {
                imgG2YouA3.SetBackgroundResource(Resource.Drawable.game_14);
                yourPoint++;
            }
            else if (p[2] == '2')
                imgG2YouA3.SetBackgroundResource(Resource.Drawable.game_13);

            // Opponent marks follow the same character rules and add to oppPoint instead.
            if (p1[0] == '0')
                imgG2OppA1.SetBackgroundResource(Resource.Drawable.game_15);
            else if (p1[0] == '1')
            {
                imgG2OppA1.SetBackgroundResource(Resource.Drawable.game_14);
                oppPoint++;
            }
            else if (p1[0] == '2')
                imgG2OppA1.SetBackgroundResource(Resource.Drawable.game_13);

            if (p1[1] == '0')
                imgG2OppA2.SetBackgroundResource(Resource.Drawable.game_15);
            else if (p1[1] == '1')
            {
                imgG2OppA2.SetBackgroundResource(Resource.Drawable.game_14);
                oppPoint++;
            }
            else if (p1[1] == '2')
                imgG2OppA2.SetBackgroundResource(Resource.Drawable.game_13);

            if (p1[2] == '0')
                imgG2OppA3.SetBackgroundResource(Resource.Drawable.game_15);
            else if (p1[2] == '1')
            {
                imgG2OppA3.SetBackgroundResource(Resource.Drawable.game_14);
                oppPoint++;
            }
            else if (p1[2] == '2')
                imgG2OppA3.SetBackgroundResource(Resource.Drawable.game_13);

            // Set only when both sides answered all three questions.
            whichQuestion = "Q03";
        }


        /// <summary>
        /// پیاده سازی بازی سوم
        /// </summary>
        /// <param name="yours"> نتیجه شما</param>
        /// <param name="opps"> نتیجه حریف</param>
        private void ApplyGame3Result(string yours, string opps)
        {
            // Same three "X" cases as ApplyGame1Result, applied to round three, but btnLose is not
            // touched here.
            if ((yours == "X") && (opps == "X"))
            {
                txtResultYouG3.Text = yours;
                linResultYouG3.SetBackgroundResource(Resource.Drawable.game_13);
                linResultOppG3.SetBackgroundResource(Resource.Drawable.game_13);
                return;
            }
            if (yours == "X")
            {
                txtResultYouG3.Text = yours;
                txtResultOppG3.Text = "?";
                linResultYouG3.SetBackgroundResource(Resource.Drawable.game_13);
                linResultOppG3.SetBackgroundResource(Resource.Drawable.game_13);
                return;
            }
            if (opps == "X")
            {
                txtResultYouG3.Text = yours;
                txtResultOppG3.Text = "-";
                linResultYouG3.SetBackgroundResource(Resource.Drawable.game_13);
                linResultOppG3.SetBackgroundResource(Resource.Drawable.game_13);
                return;
            }

            txtResultYouG3.Text = yours;
            txtResultOppG3.Text = opps;
            // Same colon-stripping comparison: "2:10" becomes 210 and "1:59" becomes 159, so the
            // "1:59" side gets 2 points.
            float p = float.Parse(yours.Replace(":", ""));
            float p1 = float.Parse(opps.Replace(":", ""));
            if (p < p1)
            {
                linResultYouG3.SetBackgroundResource(Resource.Drawable.game_14);
                linResultOppG3.SetBackgroundResource(Resource.Drawable.game_15);
                yourPoint += 2;
            }
            else if (p1 < p)
            {
                linResultYouG3.SetBackgroundResource(Resource.Drawable.game_15);
                linResultOppG3.SetBackgroundResource(Resource.Drawable.game_14);
                oppPoint += 2;
            }
            else
            {
                linResultYouG3.SetBackgroundResource(Resource.Drawable.game_14);
                linResultOppG3.SetBackgroundResource(Resource.Drawable.game_14);
                yourPoint++;
                oppPoint++;
            }

            // Reached only after a numeric comparison, so round four becomes the one to open.
            whichQuestion = "Q04";
        }


        /// <summary>
        /// پیاده سازی بازی چهارم
        /// </summary>
        /// <param name="yours"> پاسخ های شما</param>
        /// <param name="opps"> پاسخ های حریف</param>
        private void ApplyGame4Result(string yours, string opps)
        {
            // Same per-character rules as ApplyGame2Result, drawn on round four's images.
            var q = yours.ToCharArray();
            var q1 = opps.ToCharArray();

            // A "XXX" on your side leaves the whole round undrawn and whichQuestion unchanged.
            if (yours == "XXX")
                return;

            // With the opponent still at "XXX", only your marks and points are applied before
            // returning.
            if (opps == "XXX")
            {
                if (q[0] == '0')
                    imgG4YouA1.SetBackgroundResource(Resource.Drawable.game_15);
                else if (q[0] == '1')
                {
                    imgG4YouA1.SetBackgroundResource(Resource.Drawable.game_14);
                    yourPoint++;
                }
                else if (q[0] == '2')
                    imgG4YouA1.SetBackgroundResource(Resource.Drawable.game_13);

                if (q[1] == '0')
                    imgG4YouA2.SetBackgroundResource(Resource.Drawable.game_15);
                else if (q[1] == '1')
                {
                    imgG4YouA2.SetBackgroundResource(Resource.Drawable.game_14);
                    yourPoint++;
                }
                else if (q[1] == '2')
                    imgG4YouA2.SetBackgroundResource(Resource.Drawable.game_13);

                if (q[2] == '0')
                    imgG4YouA3.SetBackgroundResource(Resource.Drawable.game_15);
                else if (q[2] == '1')
                {
                    imgG4YouA3.SetBackgroundResource(Resource.Drawable.game_14);
                    yourPoint++;
                }
                else if (q[2] == '2')
                    imgG4YouA3.SetBackgroundResource(Resource.Drawable.game_13);

                return;
            }

            if (q[0] == '0')
                imgG4YouA1.SetBackgroundResource(Resource.Drawable.game_15);
            else if (q[0] == '1')
            {
                imgG4YouA1.SetBackgroundResource(Resource.Drawable.game_14);
                yourPoint++;
            }
            else if (q[0] == '2')
                imgG4YouA1.SetBackgroundResource(Resource.Drawable.game_13);

            if (q[1] == '0')
                imgG4YouA2.SetBackgroundResource(Resource.Drawable.game_15);
            else if (q[1] == '1')
            {
                imgG4YouA2.SetBackgroundResource(Resource.Drawable.game_14);
                yourPoint++;
            }
            else if (q[1] == '2')
                imgG4YouA2.SetBackgroundResource(Resource.Drawable.game_13);

            if (q[2] == '0')
                imgG4YouA3.SetBackgroundResource(Resource.Drawable.game_15);
            else if (q[2] == '1')
            {
                imgG4YouA3.SetBackgroundResource(Resource.Drawable.game_14);
                yourPoint++;
            }
            else if (q[2] == '2')
                imgG4YouA3.SetBackgroundResource(Resource.Drawable.game_13);

            // Opponent marks use the same character rules and add to oppPoint.
            if (q1[0] == '0')
                imgG4OppA1.SetBackgroundResource(Resource.Drawable.game_15);
            else if (q1[0] == '1')
            {
                imgG4OppA1.SetBackgroundResource(Resource.Drawable.game_14);
                oppPoint++;
            }
            else if (q1[0] == '2')
                imgG4OppA1.SetBackgroundResource(Resource.Drawable.game_13);

            if (q1[1] == '0')
                imgG4OppA2.SetBackgroundResource(Resource.Drawable.game_15);
            else if (q1[1] == '1')
            {
                imgG4OppA2.SetBackgroundResource(Resource.Drawable.game_14);
                oppPoint++;
            }
            else if (q1[1] == '2')
                imgG4OppA2.SetBackgroundResource(Resource.Drawable.game_13);

            if (q1[2] == '0')
                imgG4OppA3.SetBackgroundResource(Resource.Drawable.game_15);
            else if (q1[2] == '1')
            {
                imgG4OppA3.SetBackgroundResource(Resource.Drawable.game_14);
                oppPoint++;
            }
            else if (q1[2] == '2')
                imgG4OppA3.SetBackgroundResource(Resource.Drawable.game_13);

            // Set only when both sides answered, making round five next.
            whichQuestion = "Q05";
        }


        /// <summary>
        /// پیاده سازی بازی پنجم
        /// </summary>
        /// <param name="yours"> نتیجه شما</param>
        /// <param name="opps"> نتیجه حریف</param>
        private void ApplyGame5Result(string yours, string opps)
        {
            // Round five uses the same three "X" cases and smaller-number-wins comparison as round
            // one, without touching btnLose.
            if ((yours == "X") && (opps == "X"))
            {
                txtResultYouG5.Text = yours;
                linResultYouG5.SetBackgroundResource(Resource.Drawable.game_13);
                linResultOppG5.SetBackgroundResource(Resource.Drawable.game_13);
                return;
            }
            if (yours == "X")
            {
                txtResultYouG5.Text = yours;
                txtResultOppG5.Text = "?";
                linResultYouG5.SetBackgroundResource(Resource.Drawable.game_13);
                linResultOppG5.SetBackgroundResource(Resource.Drawable.game_13);
                return;
            }
            if (opps == "X")
            {
                txtResultYouG5.Text = yours;
                txtResultOppG5.Text = "-";
                linResultYouG5.SetBackgroundResource(Resource.Drawable.game_13);
                linResultOppG5.SetBackgroundResource(Resource.Drawable.game_13);
                return;
            }

            txtResultYouG5.Text = yours;
            txtResultOppG5.Text = opps;
            // For example, "0:45" becomes 45 and "1:10" becomes 110; the "0:45" side gets 2
            // points.
            float p = float.Parse(yours.Replace(":", ""));
            float p1 = float.Parse(opps.Replace(":", ""));
            if (p < p1)
            {
                linResultYouG5.SetBackgroundResource(Resource.Drawable.game_14);
                linResultOppG5.SetBackgroundResource(Resource.Drawable.game_15);
                yourPoint += 2;
            }
            else if (p1 < p)
            {
                linResultYouG5.SetBackgroundResource(Resource.Drawable.game_15);
                linResultOppG5.SetBackgroundResource(Resource.Drawable.game_14);
                oppPoint += 2;
            }
            else
            {
                linResultYouG5.SetBackgroundResource(Resource.Drawable.game_14);
                linResultOppG5.SetBackgroundResource(Resource.Drawable.game_14);
                yourPoint++;
                oppPoint++;
            }

            // "Q06" is past the last round. ResumeHeldGame has no held-record case for it, so a
            // start press would request "Q06" from the server.
            whichQuestion = "Q06";
        }


        /// <summary>
        /// بررسی وضعیت اینترنت
        /// </summary>
        /// <returns></returns>

        private bool IsOnline()
        {
            // Needs an active network that reports itself connected. Only then is
            // CheckInternetConnection run, and both checks must pass for true.
            ConnectivityManager connectivityManager = (ConnectivityManager)GetSystemService(Android.Content.Context.ConnectivityService);
            NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;

            bool isOnline = (activeConnection != null) && activeConnection.IsConnected;
            if (isOnline)
                if (CheckInternetConnection())
                    return true;
            return false;
        }

        private bool CheckInternetConnection()
        {
            return Settings.CheckInternetConnection2();
        }


        /// <summary>
        /// نمایش پنجره بارگذاری
        /// </summary>
        private void ShowLoadingPopup()
        {
            // Inflated without a parent and shown as a focusable popup that ignores outside
            // touches, so the user cannot close it. It stays until a failure handler or ApplyLose
            // dismisses it, or the activity finishes.
            View layout = ((LayoutInflater)GetSystemService(Android.Content.Context.LayoutInflaterService)).Inflate(Resource.Layout.popup_loading, null);
            popupLoading = null;
            popupLoading = new PopupWindow(layout, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, true);
            popupLoading.OutsideTouchable = false;
            popupLoading.Focusable = true;
            TextView txt = (TextView)layout.FindViewById(Resource.Id.loading);
            if (SplashScreen.Lang == "fa")
            {
                txt.Typeface = SplashScreen.font;
                txt.Text = "لطفاً صبر کنید";
            }
            else
                txt.Text = "Please wait";

            // lnBack only serves as the anchor window; the popup is centred on screen.
            popupLoading.ShowAtLocation(lnBack, GravityFlags.Center, 0, 0);


        }


        /// <summary>
        /// نمایش پنجره کنفرمی
        /// </summary>

        private void ShowConfirmPopup()
        {
            // A new popup with fresh buttons is built on every surrender press, so each instance
            // gets its click handlers exactly once.
            View layout = ((LayoutInflater)GetSystemService(Android.Content.Context.LayoutInflaterService)).Inflate(Resource.Layout.popup30, null);
            popupWindow = null;
            popupWindow = new PopupWindow(layout, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, true);
            popupWindow.Focusable = true;
            popupWindow.OutsideTouchable = true;
            // A background drawable is set so this focusable, outside-touchable popup closes when
            // tapped outside.
            popupWindow.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable());
            popupWindow.AnimationStyle = Resource.Style.popup_animation_fade;
            TextView txtpop = (TextView)layout.FindViewById(Resource.Id.loading);
            Button loptn = (Button)layout.FindViewById(Resource.Id.accept);
            Button ropptn = (Button)layout.FindViewById(Resource.Id.reject);
            if (SplashScreen.Lang == "fa")
            {
                txtpop.Typeface = SplashScreen.font;
                loptn.Typeface = SplashScreen.font;
                ropptn.Typeface = SplashScreen.font;
            }
            // The prompt text is English in both languages; only the typeface follows the language
            // setting.
            txtpop.Text = "Are you sure?";

            // Accept continues into the surrender flow in BtnAccept_Click; reject only closes the
            // popup.
            loptn.Click += BtnAccept_Click;

            ropptn.Click += BtnReject_Click;

            popupWindow.ShowAtLocation(lnBack, GravityFlags.Center, 0, 0);


        }


        /// <summary>
        /// جستجوی بازی نگهداری شده در حافظه دستگاه
        /// </summary>
        /// <returns></returns>

        private bool FindHeldGame()
        {
            // Each GamesHold entry splits on "x-x-x" into at least five parts: match ID, round
            // code, question payload, time and finished flag. RemoveEmptyEntries drops empty
            // parts, so an empty field shifts the later indexes.
            string[] delimiters = { "x-x-x" };

            // The first entry whose ID equals gameID is used and its position kept in holdIndex.
            // If none matches, false is returned and the hold fields are left as they were.
            for (int i = 0; i < SplashScreen.GamesHold.Count; i++)
            {
                String[] words4 = SplashScreen.GamesHold.ElementAt(i).Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                if (words4[0] == gameID)
                {
                    this.holdIndex = i;
                    WGame = words4[1];
                    GameHoldStr = words4[2];
                    GameHoldTime = words4[3];
                    GameHoldisOver = words4[4];
                    return true;
                }
            }
            return false;


        }


        /// <summary>
        /// ادامه بازی نگهداری شده یا درخواست سوال جدید از سرور
        /// </summary>

        private void ResumeHeldGame()
        {
            // A held record is used only when its round code equals whichQuestion as rebuilt by
            // ShowResults. Otherwise the questions are requested from the server and the record is
            // kept. Each matching branch rebuilds the SplashScreen question data, removes the
            // record and replaces this activity with the round's screen.
            if ((whichQuestion == "Q01") && (WGame == "Q01"))
            {
                SetGame1Data();
                RemoveGameHold();
                Intent go = new Intent(this, typeof(GamePuzzle));
                go.PutExtra("gID", thisGame.GameID);
                go.PutExtra("txt", ForS);
                // Rounds one, three and five pass the saved time as "at" and the flag parsed to
                // bool. GameHoldisOver must therefore read "True" or "False" (any case), or
                // bool.Parse throws.
                go.PutExtra("at", GameHoldTime);
                go.PutExtra("isOver", bool.Parse(GameHoldisOver));
                StartActivity(go);
                Finish();
            }
            else if ((whichQuestion == "Q02") && (WGame == "Q02"))
            {
                SetGame2Data();
                RemoveGameHold();
                Intent go = new Intent(this, typeof(GameGeneral));
                go.PutExtra("gID", thisGame.GameID);
                go.PutExtra("txt", ForS);
                // Rounds two and four pass the saved answers as "ans", which SetGame2Data or
                // SetGame4Data fills just above, and the flag as its raw string.
                go.PutExtra("ans", GameHoldResult);
                go.PutExtra("isOver", GameHoldisOver);
                StartActivity(go);
                Finish();
            }
            else if ((whichQuestion == "Q03") && (WGame == "Q03"))
            {
                SetGame3Data();
                RemoveGameHold();
                Intent go = new Intent(this, typeof(GameListen));
                go.PutExtra("gID", thisGame.GameID);
                go.PutExtra("txt", ForS);
                go.PutExtra("at", GameHoldTime);
                go.PutExtra("isOver", bool.Parse(GameHoldisOver));
                StartActivity(go);
                Finish();
            }
            else if ((whichQuestion == "Q04") && (WGame == "Q04"))
            {
                SetGame4Data();
                RemoveGameHold();
                Intent go = new Intent(this, typeof(GamePhrasing));
                go.PutExtra("gID", thisGame.GameID);
                go.PutExtra("txt", ForS);
                go.PutExtra("ans", GameHoldResult);
                go.PutExtra("isOver", GameHoldisOver);
                StartActivity(go);
                Finish();
            }
            else if ((whichQuestion == "Q05") && (WGame == "Q05"))
            {
                SetGame5Data();
                RemoveGameHold();
                Intent go = new Intent(this, typeof(GameGuess));
                go.PutExtra("gID", thisGame.GameID);
                go.PutExtra("txt", ForS);
                go.PutExtra("at", GameHoldTime);
                go.PutExtra("isOver", bool.Parse(GameHoldisOver));
                // Round five also forwards both point totals, like OpenGame5.
                go.PutExtra("points", yourPoint);
                go.PutExtra("opPoints", oppPoint);
                StartActivity(go);
                Finish();
            }
            else
            {
                ShowLoadingPopup();
                StartGameQuestion();
            }
        }


        /// <summary>
        /// Set Game1 Data
        /// </summary>
        private void SetGame1Data()
        {
            List<Game1> Game1List = new List<Game1>();
            // The payload holds word and meaning in turn, separated by commas. Sixteen parts give
            // 8 pairs. When GameLevel parses to 3 or more, two more pairs are read, so 20 parts
            // are needed; level "3" yields 10 entries.
            string[] words5 = GameHoldStr.Split(',');
            Game1List.Add(new Game1() { Word = words5[0], WordMean = words5[1] });
            Game1List.Add(new Game1() { Word = words5[2], WordMean = words5[3] });
            Game1List.Add(new Game1() { Word = words5[4], WordMean = words5[5] });
            Game1List.Add(new Game1() { Word = words5[6], WordMean = words5[7] });
            Game1List.Add(new Game1() { Word = words5[8], WordMean = words5[9] });
            Game1List.Add(new Game1() { Word = words5[10], WordMean = words5[11] });
            Game1List.Add(new Game1() { Word = words5[12], WordMean = words5[13] });
            Game1List.Add(new Game1() { Word = words5[14], WordMean = words5[15] });
            if (int.Parse(thisGame.GameLevel) >= 3)
            {
                Game1List.Add(new Game1() { Word = words5[16], WordMean = words5[17] });
                Game1List.Add(new Game1() { Word = words5[18], WordMean = words5[19] });
            }
            SplashScreen.Game1Data = Game1List;
        }


        /// <summary>
        /// Set Game2 Data
        /// </summary>
        private void SetGame2Data()
        {
            // "x--x--x" splits the payload into 19 parts. These are three questions of six parts
            // each (question, four options, answer), followed by the saved answers at index 18,
            // which become GameHoldResult.
            string[] delimiters = { "x--x--x" };
            List<Game2> Game2List = new List<Game2>();
            string[] words5 = GameHoldStr.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            Game2List.Add(new Game2() { Question = words5[0], Text1 = words5[1], Text2 = words5[2], Text3 = words5[3], Text4 = words5[4], Answer = words5[5] });
            Game2List.Add(new Game2() { Question = words5[6], Text1 = words5[7], Text2 = words5[8], Text3 = words5[9], Text4 = words5[10], Answer = words5[11] });
            Game2List.Add(new Game2() { Question = words5[12], Text1 = words5[13], Text2 = words5[14], Text3 = words5[15], Text4 = words5[16], Answer = words5[17] });
            SplashScreen.Game2Data = Game2List;
            GameHoldResult = words5[18];

        }


        /// <summary>
        /// Set Game3 Data
        /// </summary>
        private void SetGame3Data()
        {

            // The payload is stored unchanged as the text; unlike OnGame3Questions, no line
            // endings are stripped here.
            SplashScreen.Game3Data = new Game3() { Text = GameHoldStr };

        }


        /// <summary>
        /// Set Game4 Data
        /// </summary>
        private void SetGame4Data()
        {
            // Needs seven parts: three TextEn/TextFa pairs followed by the saved answers at index
            // 6.
            string[] a = { "x--x--x" };
            List<Game4> Game4List = new List<Game4>();
            string[] words5 = GameHoldStr.Split(a, StringSplitOptions.RemoveEmptyEntries);
            Game4List.Add(new Game4() { TextEn = words5[0], TextFa = words5[1] });
            Game4List.Add(new Game4() { TextEn = words5[2], TextFa = words5[3] });
            Game4List.Add(new Game4() { TextEn = words5[4], TextFa = words5[5] });
            SplashScreen.Game4Data = Game4List;
            GameHoldResult = words5[6];

        }


        /// <summary>
        /// Set Game5 Data
        /// </summary>
        private void SetGame5Data()
        {
            // Needs four parts in fixed order: Text, Hint, Chars, Mean.
            string[] a = { "x--x--x" };
            string[] words5 = GameHoldStr.Split(a, StringSplitOptions.RemoveEmptyEntries);
            SplashScreen.Game5Data = new Game5() { Text = words5[0], Hint = words5[1], Chars = words5[2], Mean = words5[3] };

        }


        /// <summary>
        /// عملیات پاک کردن
        /// </summary>

        private void RemoveGameHold()
        {
            // Removes the matched record from memory and writes the remaining entries one per line
            // to the temporary file GludeDb.txt in the personal folder. That file is handed to
            // CryptoStuff.Encryption with the path named by the file16 resource, then deleted.
            // holdIndex must still point at the record FindHeldGame found.
            string d = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            var pFile2 = Resources.GetString(Resource.String.file16);
            var pth = System.IO.Path.Combine(d, pFile2);
            var ptGlude = System.IO.Path.Combine(d, "GludeDb.txt");

            SplashScreen.GamesHold.RemoveAt(holdIndex);

            File.WriteAllLines(ptGlude, SplashScreen.GamesHold.ToArray());
            CryptoStuff.Encryption("fire", ptGlude, pth);
            File.Delete(ptGlude);
        }


        /// <summary>
        /// دریافت نشانی آواتارها
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>

        public int SetImaging(string name)
        {


            int result2;

            // Maps an avatar name to its drawable; any other name, including null, gives 0.
            switch (name)
            {

                case "owl":
                    {
                        result2 = Resource.Drawable.owl;
                        break;
                    }
                case "dog":
                    {
                        result2 = Resource.Drawable.dog;
                        break;
                    }
                case "elephant":
                    {
                        result2 = Resource.Drawable.elephant;
                        break;
                    }
                case "tiger":
                    {
                        result2 = Resource.Drawable.tiger;
                        break;
                    }
                case "koala":
                    {
                        result2 = Resource.Drawable.koalla;
                        break;
                    }
                case "zebra":
                    {
                        result2 = Resource.Drawable.zebra;
                        break;
                    }
                default:
                    {
                        result2 = 0;
                        break;
                    }
            }
            return result2;
        }


        /// <summary>
        /// اسکرول صفحه به انتها پس از چیدمان اجزای صفحه
        /// </summary>
        public void MoveScroll()
        {
            // Subscribes LnBack_GlobalLayout so the scroll waits until lnBack has been measured.
            // The handler stays attached, so each later layout pass runs it again. Any exception
            // from the subscription is swallowed.
            try
            {
                lnBack.ViewTreeObserver.GlobalLayout += LnBack_GlobalLayout;
            }
            catch { }


        }


        /// <summary>
        /// عملکرد دکمه بازگشت از فعالیت
        /// </summary>

        public override void OnBackPressed()
        {
            // base.OnBackPressed already finishes this activity; GamePage is then started
            // explicitly, so back always lands there.
            base.OnBackPressed();
            Intent homeIntent = new Intent(this, typeof(GamePage));
            StartActivity(homeIntent);
            Finish();

        }


        /// <summary>
        /// ازاد سازی منابع هنگام حذف فعالیت
        /// </summary>

        protected override void OnDestroy()
        {
            // After the platform teardown, the activity's managed object is disposed and a garbage
            // collection is forced.
            base.OnDestroy();

            Dispose();
            GC.Collect();
        }


        /// <summary>
        /// حذف خطوط جدید در داده های دریافتی از سرور
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string RemoveLineEndings(string value)
        {
            // Null or empty input comes back as it is.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            string lineSeparator = ((char)0x2028).ToString();

            string paragraphSeparator = ((char)0x2029).ToString();

            // Removes CR LF pairs, lone CR and LF, and the Unicode line (U+2028) and paragraph
            // (U+2029) separators without inserting a space, so "one\r\ntwo" becomes "onetwo".
            return value.Replace("\r\n", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty).Replace(lineSeparator, string.Empty).Replace(paragraphSeparator, string.Empty);
        }


        /// <summary>
        /// عملیات کلیک بر روی دکمه شروع
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void BtnStart_Click(object sender, EventArgs e)
        {
            // A saved record for this match takes priority, though ResumeHeldGame may still fall
            // back to a server request. Without a record, the loading popup is shown before
            // StartGameQuestion because its failure handlers dismiss that popup.
            if (FindHeldGame())
            {
                ResumeHeldGame();
                return;
            }
            else
            {
                ShowLoadingPopup();
                StartGameQuestion();
                return;
            }

        }


        /// <summary>
        /// عملیات کلیک بر روی دکمه باخت
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void BtnLose_Click(object sender, EventArgs e)
        {
            // Surrender always needs confirmation; the server is contacted only from
            // BtnAccept_Click.
            ShowConfirmPopup();
        }


        /// <summary>
        /// متد انتها یابی
        /// </summary>

        private void ScrollToEnd()
        {
            MoveScroll();
        }


        /// <summary>
        /// بررسی اتصال اینترنت و نمایش پیام در صورت قطع بودن
        /// </summary>

        private void CheckConnection()
        {
            // Runs on the worker thread started by StartConnectionCheck, so the toast is posted
            // back to the UI thread. Nothing is shown when the device is online.
            bool isOn = IsOnline();

            RunOnUiThread(() =>
            {
                if (!isOn)
                {
                    if (SplashScreen.Lang == "fa")
                        Toast.MakeText(this, "لطفاً اتصال اینترنت خود را چک کنید", ToastLength.Short).Show();
                    else
                        Toast.MakeText(this, "Pleas Check Internet Connection.", ToastLength.Short).Show();
                }
            });
        }


        /// <summary>
        /// متد دریافت سوالات بازی اول
        /// </summary>
        /// <param name="a"></param>
        private void OnGame1Questions(List<Game1> a)
        {

            // Hub callbacks arrive off the UI thread. The data is therefore stored in the shared
            // SplashScreen field first, and the screen switch is posted to the UI thread.
            SplashScreen.Game1Data = a;
            this.RunOnUiThread(() => OpenGame1());

        }


        /// <summary>
        /// باز کردن صفحه بازی اول
        /// </summary>
        private void OpenGame1()
        {
            // Replaces this screen with round one, passing the match ID and this player's side.
            // The questions are not in the intent; they stay in SplashScreen.Game1Data.
            Intent go = new Intent(this, typeof(GamePuzzle));
            go.PutExtra("gID", thisGame.GameID);
            go.PutExtra("txt", ForS);

            StartActivity(go);
            Finish();
        }


        /// <summary>
        /// متد دریافت سوالات بازی دوم
        /// </summary>
        /// <param name="a"></param>
        private void OnGame2Questions(List<Game2> a)
        {
            // Same pattern as round one: store the list, then switch screens on the UI thread.
            SplashScreen.Game2Data = a;
            this.RunOnUiThread(() => OpenGame2());

        }


        /// <summary>
        /// باز کردن صفحه بازی دوم
        /// </summary>
        private void OpenGame2()
        {

            // Round two receives only the match ID and side; its questions stay in
            // SplashScreen.Game2Data.
            Intent go = new Intent(this, typeof(GameGeneral));
            go.PutExtra("gID", thisGame.GameID);
            go.PutExtra("txt", ForS);


            StartActivity(go);
            Finish();
        }


        /// <summary>
        /// متد دریافت سوالات بازی سوم
        /// </summary>
        /// <param name="a"></param>
        private void OnGame3Questions(Game3 a)
        {

            // Line endings are removed from the received text before it is stored, so "a\nb"
            // becomes "ab".
            a.Text = RemoveLineEndings(a.Text);
            SplashScreen.Game3Data = a;
            this.RunOnUiThread(() => OpenGame3());
        }


        /// <summary>
        /// باز کردن صفحه بازی سوم
        /// </summary>
        private void OpenGame3()
        {

            Intent go = new Intent(this, typeof(GameListen));
            go.PutExtra("gID", thisGame.GameID);
            go.PutExtra("txt", ForS);

            StartActivity(go);
            Finish();

        }


        /// <summary>
        /// متد دریافت سوالات بازی چهارم
        /// </summary>
        /// <param name="a"></param>
        private void OnGame4Questions(List<Game4> a)
        {
            // Same store-then-switch pattern for round four's list.
            SplashScreen.Game4Data = a;
            this.RunOnUiThread(() => OpenGame4());
        }


        /// <summary>
        /// باز کردن صفحه بازی چهارم
        /// </summary>
        private void OpenGame4()
        {
            Intent go = new Intent(this, typeof(GamePhrasing));
            go.PutExtra("gID", thisGame.GameID);
            go.PutExtra("txt", ForS);

            StartActivity(go);
            Finish();


        }


        /// <summary>
        /// متد دریافت سوالات بازی پنجم
        /// </summary>
        /// <param name="a"></param>
        private void OnGame5Questions(Game5 a)
        {
            // Same store-then-switch pattern for round five's single item.
            SplashScreen.Game5Data = a;
            this.RunOnUiThread(() => OpenGame5());
        }


        /// <summary>
        /// باز کردن صفحه بازی پنجم
        /// </summary>
        private void OpenGame5()
        {
            Intent go = new Intent(this, typeof(GameGuess));
            go.PutExtra("gID", thisGame.GameID);
            go.PutExtra("txt", ForS);
            // Round five is the only round opened from the server path that also receives the
            // running point totals.
            go.PutExtra("points", yourPoint);
            go.PutExtra("opPoints", oppPoint);

            StartActivity(go);
            Finish();
        }


        /// <summary>
        /// متد بارگذاری صفحه هنگام استثنای در متد متصل شدن به سرور
        /// </summary>

        private void OnHubStartFailed()
        {

            // Runs on the UI thread. It shows a toast and dismisses the loading popup so the
            // screen is usable again; the start button keeps its state.
            Toast.MakeText(this, "Server Unavilable", ToastLength.Short).Show();
            popupLoading.Dismiss();
        }


        /// <summary>
        /// متد بارگذاری صفحه هنگام استثنای در متد شروع بازی
        /// </summary>

        private void OnSendQuestionFailed()
        {
            // Same recovery as OnHubStartFailed when the connection opened but SendQuestion
            // failed.
            Toast.MakeText(this, "Server Unavilable", ToastLength.Short).Show();
            popupLoading.Dismiss();
        }


        /// <summary>
        /// متد دریافت داده های بازی از سرور
        /// </summary>
        /// <param name="a"></param>
        private void OnLoseAccepted(List<Game> a)
        {

            // The server's list replaces the whole SplashScreen.Games, not just this match; the
            // screen update is then posted to the UI thread.
            SplashScreen.Games = a;
            base.RunOnUiThread(() => ApplyLose());
        }


        /// <summary>
        /// اعمال نتیجه باخت و کسر امتیاز کاربر
        /// </summary>

        private void ApplyLose()
        {
            // Both buttons are disabled, so the match cannot be started or surrendered again from
            // this screen.
            btnStart.Enabled = false;
            btnLose.Enabled = false;

            if (SplashScreen.Lang == "fa")
                btnStart.Text = "شما مغلوب شدید";
            else
                btnStart.Text = "you are lose";

            popupLoading.Dismiss();

            // Points are parsed as a 16-bit integer, so values above 32767 or non-numeric text
            // throw. The deduction depends on the first digit: "3" takes 30, "2" takes 20, "1"
            // takes 10, and anything else takes 5. For example, 2450 starts with "2" and becomes
            // 2430.
            int rText = System.Convert.ToInt16(SplashScreen.CurrentUser.UserPoints);
            var g1 = rText.ToString().Substring(0, 1);
            switch (g1)
            {
                case "3":
                    {
                        rText -= 30;
                        break;
                    }
                case "2":
                    {
                        rText -= 20;
                        break;
                    }
                case "1":
                    {
                        rText -= 10;
                        break;
                    }
                default:
                    {
                        rText -= 5;
                        break;
                    }
            }

            // At 1000 or more, the level becomes the first digit of the new total and the points
            // are stored, so 2430 gives level "2". Below 1000 only the level is cleared: 1005
            // becomes 995, and UserPoints keeps "1005".
            if (1000 > rText)
                SplashScreen.CurrentUser.UserLevel = "";
            else
            {
                SplashScreen.CurrentUser.UserLevel = rText.ToString().Substring(0, 1);
                SplashScreen.CurrentUser.UserPoints = rText.ToString();
            }
        }


        /// <summary>
        /// متد بارگذاری صفحه هنگام استثنای در متد تسلیم شدن
        /// </summary>

        private void OnLoseHubStartFailed()
        {

            // Same recovery as the question path, for a failed connection during surrender.
            Toast.MakeText(this, "Server Unavilable", ToastLength.Short).Show();
            popupLoading.Dismiss();
        }


        /// <summary>
        /// متد بارگذاری صفحه هنگام استثنای در متد تسلیم شدن
        /// </summary>

        private void OnSendLoserFailed()
        {

            // Same recovery when SendLoser itself fails.
            Toast.MakeText(this, "Server Unavilable", ToastLength.Short).Show();
            popupLoading.Dismiss();
        }


        /// <summary>
        /// عملیات کلیک بر روی دکمه موافقت با شکست
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void BtnAccept_Click(object sender, EventArgs e)
        {
            // Swaps the confirmation for the loading popup before AcceptLose, whose failure
            // handlers and ApplyLose dismiss popupLoading.
            popupWindow.Dismiss();
            ShowLoadingPopup();

            // The code sent is the other side's win as ShowResults reads it: surrendering as "S"
            // sends "Q02", and surrendering as "X" sends "Q01".
            if (ForS == "S")
            {
                resultLose = "Q02";
            }
            else
            {
                resultLose = "Q01";
            }

            AcceptLose();
        }



        /// <summary>
        /// عملیات  بر روی دکمه لغو شکست
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnReject_Click(object sender, EventArgs e)
        {
            // Cancelling only closes the popup; no server call is made.
            popupWindow.Dismiss();
        }


        /// <summary>
        /// متد جابه جایی صفحه هنگام اعمال تغییرات ظاهری
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LnBack_GlobalLayout(object sender, EventArgs e)
        {
            // Animates the ScrollView's scrollY from its current position to lnBack's height over
            // 2500 ms. Because this runs on every layout pass, each pass restarts the animation.
            anim = lnBack.Height;
            animator = ObjectAnimator.OfInt(scB, "scrollY", anim);
            animator.SetDuration(2500); //In milliseconds
            animator.Start();
        }
    }
}
