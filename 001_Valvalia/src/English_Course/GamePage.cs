/*
 * Drives the games lobby screen: it shows the signed-in user's name, level, points and icon, fills
 * three game ListViews, and offers buttons for a new game, refresh, showing more, friends and
 * ranking. OnCreate binds the views and picks texts and font by SplashScreen.Lang. It then calls
 * LoadUserInfo, UpdateGames and LoadCommercials, and only after that attaches the click handlers.
 * State is shared through static members of SplashScreen (CurrentUser, Games, Commercials,
 * gameHub, gameProxy and others), which this class both reads and replaces. StartGame and
 * StartGameWithFriend race a server task against a timeout and show a message popup if the timeout
 * wins. GetFriends and GetRanking each open a fresh SignalR hub connection, register a callback,
 * start it and invoke one server method.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using System;
using Android.Content;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Android.Graphics;
using Android.Views.Animations;
using Android.Text;
using Android.Graphics.Drawables;
using Android.Views;
using Android;
using Android.Content.PM;

namespace English_Course
{
    [Activity(Label = "GamePage", Theme = "@android:style/Theme.Light.NoTitleBar.Fullscreen", ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class GamePage : Activity
    {
        /// <summary>
        /// Game collections held by the activity; the three names line up with the three ListViews
        /// listOpp, listWait and listOver.
        /// </summary>
        List<Game> GamesOpp;
        List<Game> GamesWait;
        List<Game> GamesOver;
        ScrollView sv;
        Button btnNewGame;
        Button btnRefresh;
        Button btnMore;
        TextView txtComm;
        ListView listOpp, listWait, listOver;
        ProgressBar progressBar, progressBarR;
        TextView txtRefresh, opp1, opp2, opp3, txtProfile, txtLevel, txtPoints;
        ImageButton btnIcon;
        CalculatePoints cPoints;

        /// <summary>
        /// Per-list item counts, kept beside the ListViews they describe.
        /// </summary>
        int listOppCount;
        int listWaitCount;
        int listOverCount;

        string gameLevel;
        string gameOppLevel;
        string userLevel;

        bool isNewGameCreated;
        /// <summary>
        /// Reset to 0 by UpdateGames; BtnNewGame_Click refuses a new game once it goes above 5 on
        /// its first path.
        /// </summary>
        int newGamesCount;
        /// <summary>
        /// Index into SplashScreen.Commercials picked by LoadCommercials and reused by
        /// TxtComm_Click, so the opened link belongs to the same entry whose text is shown.
        /// </summary>
        int rand;

        /// <summary>
        /// Replaced by a new Random on every RandNumber call.
        /// </summary>
        Random rr;
        string reqGameID;

        TimeSpan ts;

        StoryListClass slclass;
        StoryListClass slclass2;

        /// <summary>
        /// listOverCountShow grows by 5 on each tap of btnMore, just before GetJsonData reloads.
        /// </summary>
        int listOverCountShow;
        int listOverCountMax;

        StoryListClass slclass3;

        /// <summary>
        /// Dismissed by StartGame and StartGameWithFriend, so it must already be assigned before
        /// either method is called.
        /// </summary>
        PopupWindow popupLoading;
        /// <summary>
        /// Reused by both timeout paths to show the "Oops" message popup; each timeout builds a new
        /// instance into this field.
        /// </summary>
        PopupWindow popupNewGame;
        bool isreqq;
        PopupWindow popupreqGame;
        /// <summary>
        /// Icon chosen in the EditProfile picker: 1 to 12 for an icon, 0 for none. It is a field,
        /// so the value survives between openings of the picker.
        /// </summary>
        int HoldClicked;

        PopupWindow popupGameProfile;
        PopupWindow popupGameRanking;

        bool doubleBackToExitPressedOnce;

        /// <summary>
        /// Binds every view from activity_games, applies language-specific text, loads the initial
        /// data and only then wires the click handlers.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_games);
            sv = FindViewById<ScrollView>(Resource.Id.sv);

            btnNewGame = FindViewById<Button>(Resource.Id.btnNewGame);
            btnRefresh = FindViewById<Button>(Resource.Id.btnRefresh);
            btnMore = FindViewById<Button>(Resource.Id.btnMore);
            txtComm = FindViewById<TextView>(Resource.Id.txtComment);

            listOpp = FindViewById<ListView>(Resource.Id.listOpp);
            listWait = FindViewById<ListView>(Resource.Id.listWait);
            listOver = FindViewById<ListView>(Resource.Id.listOver);

            opp1 = FindViewById<TextView>(Resource.Id.opp1);
            opp2 = FindViewById<TextView>(Resource.Id.opp2);
            opp3 = FindViewById<TextView>(Resource.Id.opp3);

            txtProfile = FindViewById<TextView>(Resource.Id.txtProfile);
            txtLevel = FindViewById<TextView>(Resource.Id.txtLevel);
            txtPoints = FindViewById<TextView>(Resource.Id.txtPoints);

            progressBar = FindViewById<ProgressBar>(Resource.Id.progressBar);
            progressBarR = FindViewById<ProgressBar>(Resource.Id.progressBarR);

            txtRefresh = FindViewById<TextView>(Resource.Id.txtRefresh);

            // The refresh indicator and its label start hidden; the refresh button shows them and
            // RefreshGames hides them again.
            progressBarR.Visibility = ViewStates.Gone;
            txtRefresh.Visibility = ViewStates.Gone;

            btnIcon = FindViewById<ImageButton>(Resource.Id.btnIcon);

            // English keeps the layout's texts and applies the shared custom font. Any other
            // language replaces button texts with Russian ones and blanks the three opponent
            // headers.
            if (SplashScreen.Lang == "en")
            {
                btnNewGame.Typeface = SplashScreen.font;
                btnRefresh.Typeface = SplashScreen.font;
                txtComm.Typeface = SplashScreen.font;
                opp1.Typeface = SplashScreen.font;
                opp2.Typeface = SplashScreen.font;
                opp3.Typeface = SplashScreen.font;
                txtRefresh.Typeface = SplashScreen.font;
                txtRefresh.Text = "Refreshing";
                btnMore.Typeface = SplashScreen.font;
                txtProfile.Typeface = SplashScreen.font;
            }
            else
            {
                btnNewGame.Text = "Создать новую игру";
                btnRefresh.Text = "Обновить";
                opp1.Text = "";
                opp2.Text = "";
                opp3.Text = "";
                btnMore.Text = "Показать еще";
            }

            // Kept in a field for use elsewhere in the class.
            cPoints = new CalculatePoints();

            // btnMore starts hidden; nothing in this method makes it visible.
            btnMore.Visibility = ViewStates.Gone;
            // LoadUserInfo runs first so userLevel and the header are set before the game lists
            // are loaded.
            LoadUserInfo();
            UpdateGames();
            LoadCommercials();

            btnNewGame.Click += BtnNewGame_Click;
            FindViewById<Button>(Resource.Id.btnFriends).Click += Friends_Click;
            FindViewById<Button>(Resource.Id.btnRanking).Click += Ranking_Click;

            // RefreshGames is async void and returns at its first await. The indicators are
            // therefore shown right after GetDuelClients is called, and are hidden five seconds
            // later.
            btnRefresh.Click += delegate
            {
                RefreshGames();
                progressBarR.Visibility = ViewStates.Visible;
                txtRefresh.Visibility = ViewStates.Visible;
            };

            btnIcon.Click += delegate
            {
                LoadGameProfile();
            };

            // Raises the number of games to show by 5, then reloads through GetJsonData, which
            // reads the new value.
            btnMore.Click += delegate
            {
                listOverCountShow += 5;
                GetJsonData();
            };

            listOpp.ItemClick += ListOpp_ItemClick;

            listWait.ItemClick += ListWait_ItemClick;

            listOver.ItemClick += ListOver_ItemClick;
        }

        /// <summary>
        /// Copies the current user's name, level, points and icon from SplashScreen.CurrentUser
        /// into the header. It also stores the level in userLevel.
        /// </summary>
        private void LoadUserInfo()
        {
            userLevel = SplashScreen.CurrentUser.UserLevel;
            txtProfile.Text = SplashScreen.CurrentUser.UserName;
            // The level is shown with an "LV." prefix, e.g. level "4" becomes "LV.4"; the
            // empty-string concatenation on the next line turns the points into text.
            txtLevel.Text = "LV." + SplashScreen.CurrentUser.UserLevel;
            txtPoints.Text = "" + SplashScreen.CurrentUser.UserPoints;

            // SetImaging maps the stored icon value to the drawable resource id used for the
            // header button.
            btnIcon.SetImageResource(SetImaging(SplashScreen.CurrentUser.UserIcon));
        }

        /// <summary>
        /// Gates creation of a new game. If updateCount holds either of the two listed values, or
        /// Dic3 contains "ReqForGame" or "RandomGame", the limit is newGamesCount (blocked at 6 or
        /// more). Otherwise the limit is the number of SplashScreen.Games whose GameResult is "Q00"
        /// (blocked at 3 or more). Only when the check passes does LoadGameNewDialog open the
        /// dialog.
        /// </summary>
        private void BtnNewGame_Click(object sender, EventArgs args)
        {
            if (SplashScreen.updateCount == "UPDATE_COUNT_1"
                || SplashScreen.updateCount == "UPDATE_COUNT_2"
                || SplashScreen.Dic3.Contains("ReqForGame")
                || SplashScreen.Dic3.Contains("RandomGame"))
            {
                // Greater than 5 means the sixth attempt is the first one refused; returning skips
                // the dialog.
                if (newGamesCount > 5)
                {
                    Toast.MakeText(this, "You will be able to to create a new game after finish match", ToastLength.Short).Show();
                    return;
                }

                LoadGameNewDialog();
                return;
            }

            int playingCount = 0;

            // Counts the games whose result code is "Q00". For example, two such games give
            // playingCount 2 and the dialog opens, while three give 3 and the toast shows instead.
            for (int i = 0; i < SplashScreen.Games.Count; i++)
            {
                if (SplashScreen.Games.ElementAt(i).GameResult == "Q00")
                    playingCount++;
            }

            if (playingCount > 2)
            {
                Toast.MakeText(this, "You can't create more than 3 games", ToastLength.Short).Show();
                return;
            }

            LoadGameNewDialog();
        }

        /// <summary>
        /// Waits for CheckClient for up to 60 000 ms (60 s). Task.WhenAny returns whichever task
        /// ends first without throwing. So a CheckClient that ends, even by faulting, inside the
        /// minute only dismisses the loading popup. If the delay wins, the hub connection is
        /// stopped and an "Oops" popup reports that no opponent is available.
        /// </summary>
        public async void StartGame()
        {
            int timeout = 60000;
            var task = CheckClient();
            if (await Task.WhenAny(task, Task.Delay(timeout)) == task)
            {
                popupLoading.Dismiss();
            }
            else
            {
                // Stopping the shared hub drops the connection CheckClient was using before the
                // user is told to try later.
                SplashScreen.gameHub.Stop();
                popupLoading.Dismiss();
                popupNewGame = new PopupWindow(LayoutInflater.Inflate(Resource.Layout.custom_popup3, null), ActionBar.LayoutParams.MatchParent, ActionBar.LayoutParams.WrapContent, true);
                TextView txtTitle = popupNewGame.ContentView.FindViewById<TextView>(Resource.Id.txtRanking);
                TextView txtText = popupNewGame.ContentView.FindViewById<TextView>(Resource.Id.txtTextMsg);
                ImageView exl = popupNewGame.ContentView.FindViewById<ImageView>(Resource.Id.ImageView1);
                ImageButton btnOk = popupNewGame.ContentView.FindViewById<ImageButton>(Resource.Id.btnCloseRanking);

                if (SplashScreen.Lang == "en")
                {
                    txtTitle.Text = "Oops!";
                    txtText.Text = "At the moment there is no opponent. Try later.";
                }
                else
                {
                    txtTitle.Text = "Ой!";
                    txtText.Text = "На данный момент нет соперника. Попробуйте позже.";
                }

                txtTitle.Typeface = SplashScreen.font;
                txtText.Typeface = txtTitle.Typeface;


                // The bitmap width scales with the message length at 50 px per character, with a
                // fixed height of 600 px. The English text here has 46 characters, giving
                // 2300×600. The exclamation drawable is stretched across the whole canvas and set
                // on the popup's ImageView.
                var picc = Android.Graphics.Bitmap.CreateBitmap(System.Linq.Enumerable.Count(txtText.Text) * 50, 600, Android.Graphics.Bitmap.Config.Argb8888);
                Canvas canvas = new Canvas(picc);
                Drawable drawable = GetDrawable(Resource.Drawable.exclamation);
                drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
                drawable.Draw(canvas);
                exl.SetImageBitmap(picc);

                // The OK button's handler is attached to this new popup instance, so it only
                // closes the popup created in this call.
                btnOk.Click += delegate
                {
                    popupNewGame.Dismiss();
                };
                popupNewGame.ShowAtLocation(LayoutInflater.Inflate(Resource.Layout.activity_games, null), GravityFlags.CenterHorizontal | GravityFlags.CenterHorizontal, 0, 0);
                popupLoading.Dismiss();
            }
        }

        /// <summary>
        /// Opens the link of the commercial whose text LoadCommercials displayed, using the shared
        /// rand index and an ACTION_VIEW intent. If the list is null or empty nothing happens, so
        /// rand is never used as an index then.
        /// </summary>
        private void TxtComm_Click(object sender, EventArgs args)
        {
            if (SplashScreen.Commercials != null && SplashScreen.Commercials.Count > 0)
            {
                Android.Net.Uri elementAt3 = Android.Net.Uri.Parse(System.Linq.Enumerable.ElementAt(SplashScreen.Commercials, rand).Link);
                Intent intent = new Intent(Intent.ActionView, elementAt3);

                StartActivity(intent);
            }
        }

        /// <summary>
        /// Underlines txtComm, hooks its click handler and, when commercials exist, picks one at
        /// random to display. With an empty list the text stays as laid out and rand keeps its
        /// value.
        /// </summary>
        private void LoadCommercials()
        {
            txtComm.PaintFlags = PaintFlags.UnderlineText;
            txtComm.Click += TxtComm_Click;

            if (SplashScreen.Commercials.Count > 0)
            {
                // With 4 commercials RandNumber returns 0 to 3, always a valid index for
                // ElementAt.
                rand = RandNumber(SplashScreen.Commercials.Count);
                txtComm.Text = System.Linq.Enumerable.ElementAt(SplashScreen.Commercials, rand).Text;
            }
        }

        /// <summary>
        /// Returns an integer from 0 up to but not including max; Random.Next(0) returns 0, and a
        /// negative max throws.
        /// </summary>
        public int RandNumber(int max)
        {
            rr = new Random();
            return rr.Next(max);
        }

        /// <summary>
        /// Asks for fresh duel data through GetDuelClients, then hides the refresh indicator and
        /// label after a fixed 5 s delay. Hiding is not tied to any signal from GetDuelClients.
        /// </summary>
        public async void RefreshGames()
        {
            GetDuelClients();

            await Task.Delay(5000);
            progressBarR.Visibility = ViewStates.Gone;
            if (txtRefresh.Visibility.Equals(ViewStates.Visible))
                txtRefresh.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Reloads the lobby. newGamesCount is zeroed first, then SetListData, FillOpponentTurnList
        /// and GetJsonData run in that order.
        /// </summary>
        private void UpdateGames()
        {
            newGamesCount = 0;
            SetListData();
            FillOpponentTurnList();
            GetJsonData();
        }

        /// <summary>
        /// Sends the accept or decline answer to a duel request through RespondDuel and waits up to
        /// 180 000 ms (3 min). If RespondDuel ends first, only the loading popup is dismissed. If
        /// the delay wins, a popup says the request was sent but not confirmed. Unlike StartGame,
        /// this path does not stop SplashScreen.gameHub.
        /// </summary>
        public async void StartGameWithFriend(bool isAccept)
        {
            int timeout = 180000;
            byte toHere;
            if (isAccept)
                toHere = 4;
            else
                toHere = 3;

            var task = RespondDuel(isAccept);
            if (await Task.WhenAny(task, Task.Delay(timeout)) == task)
            {
                popupLoading.Dismiss();
            }
            else
            {
                // The loading popup is closed before the message popup is built, so both are never
                // on screen together.
                popupLoading.Dismiss();
                popupNewGame = new PopupWindow(LayoutInflater.Inflate(Resource.Layout.custom_popup3, null), ActionBar.LayoutParams.MatchParent, ActionBar.LayoutParams.WrapContent, true);
                TextView txtTitle = popupNewGame.ContentView.FindViewById<TextView>(Resource.Id.txtRanking);
                TextView txtText = popupNewGame.ContentView.FindViewById<TextView>(Resource.Id.txtTextMsg);
                ImageButton btnOk = popupNewGame.ContentView.FindViewById<ImageButton>(Resource.Id.btnCloseRanking);

                if (SplashScreen.Lang == "en")
                {
                    txtTitle.Text = "Oops!";
                    txtText.Text = "On this game you sent a request, but had not been confirmed. Please try later.";
                }
                else
                {
                    txtTitle.Text = "Ой!";
                    txtText.Text = "На данную игру была отправлена заявка, но ее не подтвердили. Попробуйте позже.";
                }
                txtTitle.Typeface = SplashScreen.font;
                txtText.Typeface = txtTitle.Typeface;

                // Same sizing rule as in StartGame: 50 px per character of the message by 600 px,
                // filled with the exclamation drawable.
                var picc = Android.Graphics.Bitmap.CreateBitmap(System.Linq.Enumerable.Count(txtText.Text) * 50, 600, Android.Graphics.Bitmap.Config.Argb8888);
                Canvas canvas = new Canvas(picc);
                Drawable drawable = GetDrawable(Resource.Drawable.exclamation);
                drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
                drawable.Draw(canvas);

                ImageView exl = popupNewGame.ContentView.FindViewById<ImageView>(Resource.Id.ImageView1);
                exl.SetImageBitmap(picc);


                btnOk.Click += delegate
                {
                    popupNewGame.Dismiss();
                };
                popupNewGame.ShowAtLocation(LayoutInflater.Inflate(Resource.Layout.activity_games, null), GravityFlags.CenterHorizontal | GravityFlags.CenterHorizontal, 0, 0);
            }
        }

        /// <summary>
        /// Builds and shows a picker of 12 icons. Tapping an icon selects it and clears the others;
        /// tapping it again clears the selection. Save stores the choice and shows a confirmation
        /// popup. The icon marked on open comes from CurrentUser.UserIcon, while the selection
        /// state is the HoldClicked field.
        /// </summary>
        public async void EditProfile()
        {
            PopupWindow iconProfile = new PopupWindow(LayoutInflater.Inflate(Resource.Layout.edit_Icon, null), ActionBar.LayoutParams.MatchParent, ActionBar.LayoutParams.WrapContent, true);

            ImageView ic1 = iconProfile.ContentView.FindViewById<ImageView>(Resource.Id.icon1);
            ImageView ic2 = iconProfile.ContentView.FindViewById<ImageView>(Resource.Id.icon2);
            ImageView ic3 = iconProfile.ContentView.FindViewById<ImageView>(Resource.Id.icon3);
            ImageView ic4 = iconProfile.ContentView.FindViewById<ImageView>(Resource.Id.icon4);
            ImageView ic5 = iconProfile.ContentView.FindViewById<ImageView>(Resource.Id.icon5);
            ImageView ic6 = iconProfile.ContentView.FindViewById<ImageView>(Resource.Id.icon6);
            ImageView ic7 = iconProfile.ContentView.FindViewById<ImageView>(Resource.Id.icon7);
            ImageView ic8 = iconProfile.ContentView.FindViewById<ImageView>(Resource.Id.icon8);
            ImageView ic9 = iconProfile.ContentView.FindViewById<ImageView>(Resource.Id.icon9);
            ImageView ic10 = iconProfile.ContentView.FindViewById<ImageView>(Resource.Id.icon10);
            ImageView ic11 = iconProfile.ContentView.FindViewById<ImageView>(Resource.Id.icon11);
            ImageView ic12 = iconProfile.ContentView.FindViewById<ImageView>(Resource.Id.icon12);

            ImageButton btnClose = iconProfile.ContentView.FindViewById<ImageButton>(Resource.Id.btnCloseEdit);
            ImageButton btnSave = iconProfile.ContentView.FindViewById<ImageButton>(Resource.Id.btnSaveEdit);

            // Clears the highlight of all 12 icons; a background resource id of 0 removes the
            // background.
            void DeleteClick()
            {
                ic1.SetBackgroundResource(0);
                ic2.SetBackgroundResource(0);
                ic3.SetBackgroundResource(0);
                ic4.SetBackgroundResource(0);
                ic5.SetBackgroundResource(0);
                ic6.SetBackgroundResource(0);
                ic7.SetBackgroundResource(0);
                ic8.SetBackgroundResource(0);
                ic9.SetBackgroundResource(0);
                ic10.SetBackgroundResource(0);
                ic11.SetBackgroundResource(0);
                ic12.SetBackgroundResource(0);
            }

            // The success popup is prepared up front and only shown after a save completes.
            PopupWindow iconInfo = new PopupWindow(LayoutInflater.Inflate(Resource.Layout.custom_popup3, null), ActionBar.LayoutParams.MatchParent, ActionBar.LayoutParams.WrapContent, true);
            TextView txtInfo = iconInfo.ContentView.FindViewById<TextView>(Resource.Id.txtTextMsg);
            ImageView exl = iconInfo.ContentView.FindViewById<ImageView>(Resource.Id.ImageView1);
            ImageButton btnCloseInfo = iconInfo.ContentView.FindViewById<ImageButton>(Resource.Id.btnCloseRanking);

            if (SplashScreen.Lang == "en")
                txtInfo.Text = "Icon changed successfully";
            else
                txtInfo.Text = "Иконка успешно изменена";

            txtInfo.Typeface = SplashScreen.font;

            // "Icon changed successfully" has 25 characters, so the check-mark bitmap is 1250×600.
            var picc = Android.Graphics.Bitmap.CreateBitmap(System.Linq.Enumerable.Count(txtInfo.Text) * 50, 600, Android.Graphics.Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(picc);
            Drawable drawable = GetDrawable(Resource.Drawable.check);
            drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
            drawable.Draw(canvas);
            exl.SetImageBitmap(picc);

            btnCloseInfo.Click += delegate
            {
                iconInfo.Dismiss();
            };
            iconProfile.ContentView.SetBackgroundColor(Color.White);
            // Does nothing while no icon is selected (HoldClicked 0). Otherwise it calls SaveIcon
            // and waits 1.5 s. It then writes the choice to default shared preferences, updates
            // CurrentUser.UserIcon and the header button, and shows the success popup.
            btnSave.Click += async delegate
            {
                if (HoldClicked == 0)
                    return;
                
                SaveIcon();


                await Task.Delay(1500);

                ISharedPreferences storeWebInfo1 = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
                ISharedPreferencesEditor edite11 = storeWebInfo1.Edit();
                // The int is JSON-serialized, so choosing icon 7 stores the string "7" under
                // "new_icon"; Commit writes it synchronously.
                edite11.PutString("new_icon", JsonConvert.SerializeObject(HoldClicked));
                edite11.Commit();

                // UserIcon is a string, so it is set from the int's text form to match the
                // comparisons made when the picker opens.
                SplashScreen.CurrentUser.UserIcon = HoldClicked.ToString();
                btnIcon.SetImageResource(SetImaging(SplashScreen.CurrentUser.UserIcon));

                iconInfo.ShowAtLocation(LayoutInflater.Inflate(Resource.Layout.activity_games, null), GravityFlags.CenterHorizontal | GravityFlags.CenterHorizontal, 0, 0);
            };

            // Runs once per icon number 1 to 12. Each case marks its icon if it equals the user's
            // current icon and attaches that icon's toggle handler. For example, with UserIcon "3"
            // only ic3 starts highlighted.
            for (int i = 0; i < 12; i++)
            {
                switch (i + 1)
                {
                    case 1:
                        if (SplashScreen.CurrentUser.UserIcon == (i + 1).ToString())
                            ic1.SetBackgroundResource(Resource.Drawable.bgclick);

                        ic1.Click += delegate
                        {
                            // Choosing a different icon clears all highlights, marks this one and
                            // records it. Tapping the already chosen icon unmarks it and sets
                            // HoldClicked to 0, which makes Save ignore the tap. For example, with
                            // HoldClicked 3, tapping ic1 sets it to 1, and tapping ic1 again sets
                            // it to 0.
                            if (HoldClicked != 1)
                            {
                                DeleteClick();
                                ic1.SetBackgroundResource(Resource.Drawable.bgclick);
                                HoldClicked = 1;
                            }
                            else
                            {
                                ic1.SetBackgroundResource(0);
                                HoldClicked = 0;
                            }
                        };
                        break;
                    case 2:
                        if (SplashScreen.CurrentUser.UserIcon == (i + 1).ToString())
                            ic2.SetBackgroundResource(Resource.Drawable.bgclick);
                        ic2.Click += delegate
                        {
                            if (HoldClicked != 2)
                            {
                                DeleteClick();
                                ic2.SetBackgroundResource(Resource.Drawable.bgclick);
                                HoldClicked = 2;
                            }
                            else
                            {
                                ic2.SetBackgroundResource(0);
                                HoldClicked = 0;
                            }
                        };
                        break;
                    case 3:
                        if (SplashScreen.CurrentUser.UserIcon == (i + 1).ToString())
                            ic3.SetBackgroundResource(Resource.Drawable.bgclick);
                        ic3.Click += delegate
                        {
                            if (HoldClicked != 3)
                            {
                                DeleteClick();
                                ic3.SetBackgroundResource(Resource.Drawable.bgclick);
                                HoldClicked = 3;
                            }
                            else
                            {
                                ic3.SetBackgroundResource(0);
                                HoldClicked = 0;
                            }
                        };
                        break;
                    case 4:
                        if (SplashScreen.CurrentUser.UserIcon == (i + 1).ToString())
                            ic4.SetBackgroundResource(Resource.Drawable.bgclick);
                        ic4.Click += delegate
                        {
                            if (HoldClicked != 4)
                            {
                                DeleteClick();
                                ic4.SetBackgroundResource(Resource.Drawable.bgclick);
                                HoldClicked = 4;
                            }
                            else
                            {
                                ic4.SetBackgroundResource(0);
                                HoldClicked = 0;
                            }
                        };
                        break;
                    case 5:
                        if (SplashScreen.CurrentUser.UserIcon == (i + 1).ToString())
                            ic5.SetBackgroundResource(Resource.Drawable.bgclick);
                        ic5.Click += delegate
                        {
                            if (HoldClicked != 5)
                            {
                                DeleteClick();
                                ic5.SetBackgroundResource(Resource.Drawable.bgclick);
                                HoldClicked = 5;
                            }
                            else
                            {
                                ic5.SetBackgroundResource(0);
                                HoldClicked = 0;
                            }
                        };
                        break;
                    case 6:
                        if (SplashScreen.CurrentUser.UserIcon == (i + 1).ToString())
                            ic6.SetBackgroundResource(Resource.Drawable.bgclick);
                        ic6.Click += delegate
                        {
                            if (HoldClicked != 6)
                            {
                                DeleteClick();
                                ic6.SetBackgroundResource(Resource.Drawable.bgclick);
                                HoldClicked = 6;
                            }
                            else
                            {
                                ic6.SetBackgroundResource(0);
                                HoldClicked = 0;
                            }
                        };
                        break;
                    case 7:
                        if (SplashScreen.CurrentUser.UserIcon == (i + 1).ToString())
                            ic7.SetBackgroundResource(Resource.Drawable.bgclick);
                        ic7.Click += delegate
                        {
                            if (HoldClicked != 7)
                            {
                                DeleteClick();
                                ic7.SetBackgroundResource(Resource.Drawable.bgclick);
                                HoldClicked = 7;
                            }
                            else
                            {
                                ic7.SetBackgroundResource(0);
                                HoldClicked = 0;
                            }
                        };
                        break;
                    case 8:
                        if (SplashScreen.CurrentUser.UserIcon == (i + 1).ToString())
                            ic8.SetBackgroundResource(Resource.Drawable.bgclick);
                        ic8.Click += delegate
                        {
                            if (HoldClicked != 8)
                            {
                                DeleteClick();
                                ic8.SetBackgroundResource(Resource.Drawable.bgclick);
                                HoldClicked = 8;
                            }
                            else
                            {
                                ic8.SetBackgroundResource(0);
                                HoldClicked = 0;
                            }
                        };
                        break;
                    case 9:
                        if (SplashScreen.CurrentUser.UserIcon == (i + 1).ToString())
                            ic9.SetBackgroundResource(Resource.Drawable.bgclick);
                        ic9.Click += delegate
                        {
                            if (HoldClicked != 9)
                            {
                                DeleteClick();
                                ic9.SetBackgroundResource(Resource.Drawable.bgclick);
                                HoldClicked = 9;
                            }
                            else
                            {
                                ic9.SetBackgroundResource(0);
                                HoldClicked = 0;
                            }
                        };
                        break;
                    case 10:
                        if (SplashScreen.CurrentUser.UserIcon == (i + 1).ToString())
                            ic10.SetBackgroundResource(Resource.Drawable.bgclick);
                        ic10.Click += delegate
                        {
                            if (HoldClicked != 10)
                            {
                                DeleteClick();
                                ic10.SetBackgroundResource(Resource.Drawable.bgclick);
                                HoldClicked = 10;
                            }
                            else
                            {
                                ic10.SetBackgroundResource(0);
                                HoldClicked = 0;
                            }
                        };
                        break;
                    case 11:
                        if (SplashScreen.CurrentUser.UserIcon == (i + 1).ToString())
                            ic11.SetBackgroundResource(Resource.Drawable.bgclick);
                        ic11.Click += delegate
                        {
                            if (HoldClicked != 11)
                            {
                                DeleteClick();
                                ic11.SetBackgroundResource(Resource.Drawable.bgclick);
                                HoldClicked = 11;
                            }
                            else
                            {
                                ic11.SetBackgroundResource(0);
                                HoldClicked = 0;
                            }
                        };
                        break;
                    case 12:
                        if (SplashScreen.CurrentUser.UserIcon == (i + 1).ToString())
                            ic12.SetBackgroundResource(Resource.Drawable.bgclick);
                        ic12.Click += delegate
                        {
                            if (HoldClicked != 12)
                            {
                                DeleteClick();
                                ic12.SetBackgroundResource(Resource.Drawable.bgclick);
                                HoldClicked = 12;
                            }
                            else
                            {
                                ic12.SetBackgroundResource(0);
                                HoldClicked = 0;
                            }
                        };
                        break;
                }
            }


            // Closing the picker discards an unsaved selection on screen, but HoldClicked keeps
            // the last value.
            btnClose.Click += delegate
            {
                iconProfile.Dismiss();
            };

            iconProfile.ShowAtLocation(LayoutInflater.Inflate(Resource.Layout.activity_games, null), GravityFlags.CenterHorizontal | GravityFlags.CenterHorizontal, 0, 0);
        }
        /// <summary>
        /// Replaces the shared hub connection and proxy with a new connection to
        /// SplashScreen.GAddress, then asks the server for the friends list with statuses. The
        /// answer arrives through OnFriendsReceived. A failure to start or to invoke runs
        /// OnFriendsError on the UI thread.
        /// </summary>
        public async void GetFriends()
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            // The callback is registered on a proxy created before Start; the SignalR client does
            // not allow creating hub proxies after the connection has started.
            SplashScreen.gameProxy.On<List<UserDetail>, List<string>>("RefreshedMyfriendsWithStatus", OnFriendsReceived);
            try { await SplashScreen.gameHub.Start(); }
            catch { RunOnUiThread(OnFriendsError); return; }
            try
            {
                await SplashScreen.gameProxy.Invoke("RefreshMyFriendsWithStatus", SplashScreen.tick);
            }
            catch
            {
                RunOnUiThread(OnFriendsError);
            }
        }
        /// <summary>
        /// Same sequence as GetFriends for the ranking: a new connection and proxy replace the
        /// shared ones, the "getranking" callback is registered, and then the server method is
        /// invoked with SplashScreen.tick. Errors from Start or Invoke go to OnRankingError on the
        /// UI thread.
        /// </summary>
        public async void GetRanking()
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            SplashScreen.gameProxy.On<List<UserDetail>>("getranking", OnRankingReceived);
            try { await SplashScreen.gameHub.Start(); }
            catch { RunOnUiThread(OnRankingError); return; }
            try
            {
                await SplashScreen.gameProxy.Invoke("get_ranking", SplashScreen.tick);
            }
            catch
            {
                RunOnUiThread(OnRankingError);
            }
        }
    }

}
