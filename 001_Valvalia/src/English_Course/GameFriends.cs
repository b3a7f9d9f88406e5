/*
 * Runs the friends screen of a word game: it shows the current user's profile, the accepted
 * friends and the pending friend requests, and lets the user search for a user by name, answer a
 * request or challenge a friend. Each server action builds a new hub connection in the static
 * fields of SplashScreen, registers one reply handler, starts the connection and then invokes one
 * hub method. Each reply handler stores the received data in SplashScreen where needed and updates
 * the screen on the UI thread. Both lists are rebuilt from SplashScreen.MyFriends and the parallel
 * status list SplashScreen.FStatus. Each list keeps its device IDs in row order, so a tapped row
 * maps back to one user. A loading popup is shown around most calls and is closed by the reply
 * handler or by the failure path.
 */
using Android.App;
using Android.OS;
using Microsoft.AspNet.SignalR.Client;
using Android.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using System.Linq;
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using System.Net.NetworkInformation;
using Java.Util;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Newtonsoft.Json;

namespace English_Course
{
    [Activity(Label = "GamePage", Theme = "@android:style/Theme.Light.NoTitleBar.Fullscreen", ScreenOrientation = ScreenOrientation.Portrait)]
    public class GameFriends : Activity
    {
        ScrollView sv;
        Button btnSearch;
        Button btnRefresh;
        ListView listFriends;
        ListView listRequest;
        ProgressBar progressBar, progressBarR;
        TextView txtRefresh;

        TextView opp1, opp2;

        TextView txtProfile;
        TextView txtLevel;
        TextView txtPoints;
        TextView txtTS;
        ImageButton btnIcon;
        EditText editS;

        /// <summary>
        /// Number of rows added to the request list; a tapped request row is acted on only if its
        /// position is below this count.
        /// </summary>
        int listReqCount;
        /// <summary>
        /// Number of rows added to the friend list; a tapped friend row is acted on only if its
        /// position is below this count.
        /// </summary>
        int listFriendCount;
        /// <summary>
        /// Level sent with checkGameRequest. It is set in the play confirmation handler just before
        /// StartGameRequest runs.
        /// </summary>
        string gameLevel;
        /// <summary>
        /// Opponent level sent with checkGameRequest; the play handler always sets it to "1".
        /// </summary>
        string gameOppLevel;
        /// <summary>
        /// Copied from the current user in setProfile and used to derive gameLevel.
        /// </summary>
        string userLevel;

        /// <summary>
        /// Name read from the search box. StartSearching sends it, and the isFound handler records
        /// it in requestedUserNames.
        /// </summary>
        string SearchText;
        /// <summary>
        /// Names already searched in this activity instance; searching one of them again is refused
        /// without a server call.
        /// </summary>
        List<string> requestedUserNames = new List<string>();
        /// <summary>
        /// Set only when the server confirms a game request; OnBackPressed uses it to decide
        /// whether games are refreshed before leaving.
        /// </summary>
        bool isNewGameCreated = false;

        /// <summary>
        /// Device ID of the tapped request row; AcceptORDecline sends it.
        /// </summary>
        string reqDeviceID;
        /// <summary>
        /// Device ID of the tapped friend row; StartGameRequest sends it.
        /// </summary>
        string friendID;

        /// <summary>
        /// Device IDs of pending requests, in the same order as the request rows.
        /// </summary>
        List<string> requests;
        StoryListClass slclass;
        /// <summary>
        /// Device IDs of accepted friends, in the same order as the friend rows.
        /// </summary>
        List<string> realfriends;
        StoryListClass slclass2;

        /// <summary>
        /// Replaced on each showLoading call; reply handlers and failure paths dismiss whichever
        /// popup was created last.
        /// </summary>
        Android.Widget.PopupWindow popupLoading;

        string deviceID1;
        string deviceID2;
        /// <summary>
        /// "1" for accept and "2" for decline. It is set before AcceptORDecline runs and also
        /// chooses which toast that method shows.
        /// </summary>
        string friendAnswer;
        Android.Widget.PopupWindow popupFriend;

        /// <summary>
        /// Binds views, localises labels, wires the handlers, then fills the profile and both lists
        /// from data already held in SplashScreen; no server call is made here.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.GameFriends);

            sv = FindViewById<ScrollView>(Resource.Id.scrollViewF);

            btnSearch = FindViewById<Button>(Resource.Id.btnSearch);
            btnRefresh = FindViewById<Button>(Resource.Id.btnRefreshF);

            listFriends = FindViewById<ListView>(Resource.Id.listFriends);
            listRequest = FindViewById<ListView>(Resource.Id.listRequest);
            progressBar = FindViewById<ProgressBar>(Resource.Id.progressBar1);
            progressBarR = FindViewById<ProgressBar>(Resource.Id.progressBarR);
            txtRefresh = FindViewById<TextView>(Resource.Id.txtRefresh);

            opp1 = FindViewById<TextView>(Resource.Id.gameOp1);
            opp2 = FindViewById<TextView>(Resource.Id.gameOp2);

            txtProfile = FindViewById<TextView>(Resource.Id.txtProfile);
            txtLevel = FindViewById<TextView>(Resource.Id.txtLevel);
            txtPoints = FindViewById<TextView>(Resource.Id.txtPoints);
            btnIcon = FindViewById<ImageButton>(Resource.Id.imageButtonProfile);
            txtTS = FindViewById<TextView>(Resource.Id.txtTS);

            editS = FindViewById<EditText>(Resource.Id.editSearch);

            // English uses literal strings; any other language reads the texts from string
            // resources.
            if (SplashScreen.Lang == "en")
            {
                txtRefresh.Text = "Loading your friends, please wait...";
                btnSearch.Text = "Search";
                btnRefresh.Text = "Refresh";
            }
            else
            {
                txtRefresh.Text = Resources.GetString(Resource.String.loadGameTrue);
                btnSearch.Text = Resources.GetString(Resource.String.searchNewFriend);
                btnRefresh.Text = Resources.GetString(Resource.String.refresh);
            }
            txtProfile.Typeface = SplashScreen.font;
            txtLevel.Typeface = SplashScreen.font;
            txtPoints.Typeface = SplashScreen.font;
            txtTS.Typeface = SplashScreen.font;
            opp1.Typeface = SplashScreen.font;
            opp2.Typeface = SplashScreen.font;
            btnSearch.Typeface = SplashScreen.font;
            btnRefresh.Typeface = SplashScreen.font;
            txtRefresh.Typeface = SplashScreen.font;
            btnRefresh.Typeface = SplashScreen.font;
            editS.Typeface = SplashScreen.font;
            // Caps the search input at 30 characters.
            editS.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(30) });

            InputMethodManager inputManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
            inputManager.HideSoftInputFromWindow(editS.WindowToken, 0);

            btnSearch.Click += (a, b) =>
            {
                // An empty search box does nothing and shows no message.
                if (editS.Text != String.Empty)
                {
                    InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
                    imm.HideSoftInputFromWindow(editS.WindowToken, 0);
                    SearchText = editS.Text;
                    // Checks run in this order: name already searched in this session, the user's
                    // own name, a name already in MyFriends (which holds both friends and
                    // requests); only a name that passes all of them triggers a search.
                    if (!requestedUserNames.Contains(SearchText))
                    {
                        var e = SplashScreen.MyFriends.FirstOrDefault(f => f.UserName == SearchText);
                        if (SearchText == SplashScreen.CurrentUser.UserName)
                        {
                            Toast.MakeText(this, "There is already request from this user to you.", ToastLength.Short).Show();
                        }
                        else if (e == null)
                        {
                            // The loading popup is created first because the reply handler and the
                            // failure paths of StartSearching dismiss popupLoading.
                            showLoading();
                            StartSearching();
                        }
                        else
                        {
                            if (SplashScreen.Lang == "en")
                                Toast.MakeText(this, "There is already friend (or friend requested) with that same name.", ToastLength.Short).Show();
                            else
                                Toast.MakeText(this, Resources.GetString(Resource.String.alreadyFriend), ToastLength.Short).Show();
                        }
                    }
                    else
                    {
                        if (SplashScreen.Lang == "en")
                            Toast.MakeText(this, "There is already friend (or friend requested) with that same name.", ToastLength.Short).Show();
                        else
                            Toast.MakeText(this, Resources.GetString(Resource.String.alreadyFriend), ToastLength.Short).Show();
                    }
                }
            };

            btnRefresh.Click += (a, b) =>
            {
                // The indicator stays visible until the refreshed list arrives; RefreshFriends
                // returns to this handler at its first await.
                progressBarR.Visibility = ViewStates.Visible;
                txtRefresh.Visibility = ViewStates.Visible;
                while (true)
                {
                    RefreshFriends();
                    break;
                }
            };

            btnIcon.Click += (a, b) =>
            {

            };

            // Row positions map to requests by index: tapping row 2 takes requests[2] as
            // reqDeviceID, and isTrue(true) opens the accept/decline prompt.
            this.listRequest.ItemClick += (a, b) =>
            {
                for (int i = 0; i < listReqCount; i++)
                {
                    if (b.Position == i)
                    {
                        reqDeviceID = requests.ElementAt(i);
                        isTrue(true);
                    }
                }
            };

            // Same index mapping for friends: tapping a row takes its device ID from realfriends,
            // and isTrue(false) opens the play prompt.
            this.listFriends.ItemClick += (a, b) =>
            {
                for (int i = 0; i < listFriendCount; i++)
                {
                    if (b.Position == i)
                    {
                        friendID = realfriends.ElementAt(i);
                        isTrue(false);
                    }
                }
            };

            // Hidden until Refresh is tapped.
            progressBarR.Visibility = ViewStates.Gone;
            txtRefresh.Visibility = ViewStates.Gone;
            setProfile();
            setLists();
        }

        /// <summary>
        /// Level and points are appended to the text already set in the layout, so that text
        /// remains as a prefix.
        /// </summary>
        void setProfile()
        {
            txtProfile.Text = SplashScreen.CurrentUser.UserName;
            btnIcon.SetImageResource(SetImaging(SplashScreen.CurrentUser.UserIcon));
            userLevel = SplashScreen.CurrentUser.UserLevel;
            txtLevel.Text += SplashScreen.CurrentUser.UserLevel;
            txtPoints.Text += SplashScreen.CurrentUser.UserPoints;
        }

        void setLists()
        {
            seelistFriends();
            setnListF();
        }

        /// <summary>
        /// Replaces SplashScreen.gameHub and gameProxy with a new connection; the other server
        /// methods overwrite the same fields. The isFound handler is registered before Start so the
        /// reply to checkUser is received. As async void, it returns to the caller at its first
        /// await.
        /// </summary>
        public async void StartSearching()
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            SplashScreen.gameProxy.On<string>("isFound", isFound =>
            {
                RunOnUiThread(() =>
                {
                    popupLoading.Dismiss();
                    // The name is recorded whether or not the user was found, so a later tap with
                    // the same name is refused either way.
                    requestedUserNames.Add(SearchText);
                    // Only the exact string "True" counts as found; any other reply shows the
                    // not-found toast.
                    if (isFound == "True")
                    {
                        Toast.MakeText(this, "The request sent successfully.", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, "This username is not found. Please, check the username and try again.", ToastLength.Short).Show();
                    }
                }
                );
            });
            try
            {
                await SplashScreen.gameHub.Start();
            }
            catch
            {
                popupLoading.Dismiss();
                Toast.MakeText(this, "Cannot connect to server! Please, check your connection.", ToastLength.Short).Show();
                return;
            }
            try
            {
                // Sends the value in SplashScreen.tick and the searched name.
                await SplashScreen.gameProxy.Invoke("checkUser", SplashScreen.tick, SearchText);
            }
            catch
            {
                popupLoading.Dismiss();
                Toast.MakeText(this, "Cannot connect to server! Please, check your connection.", ToastLength.Short).Show();
            }
        }
        /// <summary>
        /// Sends friendID with both levels. Any reply closes the loading popup, but only "True"
        /// sets isNewGameCreated and shows a toast; any other reply closes the popup without a
        /// message.
        /// </summary>
        public async void StartGameRequest()
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            SplashScreen.gameProxy.On<string>("isGameCreatedReq", isGameRequested =>
            {
                RunOnUiThread(() =>
                {
                    popupLoading.Dismiss();
                    if (isGameRequested == "True")
                    {
                        isNewGameCreated = true;
                        Toast.MakeText(this, "Game request sent to the opponent.", ToastLength.Short).Show();
                    }
                }
                );
            });
            try
            {
                await SplashScreen.gameHub.Start();
            }
            catch
            {
                popupLoading.Dismiss();
                Toast.MakeText(this, "Cannot connect to server! Please, check your connection.", ToastLength.Short).Show();
                return;
            }
            try
            {
                await SplashScreen.gameProxy.Invoke("checkGameRequest", SplashScreen.tick, friendID, gameLevel, gameOppLevel);
            }
            catch
            {
                popupLoading.Dismiss();
                Toast.MakeText(this, "Cannot connect to server! Please, check your connection.", ToastLength.Short).Show();
            }
        }
        /// <summary>
        /// The handler stores friends and statuses in SplashScreen before moving to the UI thread,
        /// then rebuilds both lists. The failure paths use null-conditional dismissal because the
        /// Refresh button shows no loading popup, and popupLoading can still be null.
        /// </summary>
        public async void RefreshFriends()
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            SplashScreen.gameProxy.On<List<UserDetail>, List<string>>("RefreshedMyfriendsWithStatus", (a, b) =>
            {
                SplashScreen.MyFriends = a;
                SplashScreen.FStatus = b;
                RunOnUiThread(() =>
                {
                    txtRefresh.Visibility = ViewStates.Gone;
                    progressBarR.Visibility = ViewStates.Gone;
                    seelistFriends();
                    setnListF();
                });
            });
            try
            {
                await SplashScreen.gameHub.Start();
            }
            catch
            {
                popupLoading?.Dismiss();
                Toast.MakeText(this, "Cannot connect to server! Please, check your connection.", ToastLength.Short).Show();
                return;
            }
            try
            {
                await SplashScreen.gameProxy.Invoke("RefreshMyFriendsWithStatus", SplashScreen.tick);
            }
            catch
            {
                popupLoading?.Dismiss();
                Toast.MakeText(this, "Cannot connect to server! Please, check your connection.", ToastLength.Short).Show();
            }
        }
        /// <summary>
        /// Sends reqDeviceID and friendAnswer. The server answers with the same refreshed friend
        /// data message, so one handler rebuilds the lists and reports the result: "1" shows the
        /// fjdone text and any other answer shows the fRdone text.
        /// </summary>
        public async void AcceptORDecline()
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            SplashScreen.gameProxy.On<List<UserDetail>, List<string>>("RefreshedMyfriendsWithStatus", (a, b) =>
            {
                SplashScreen.MyFriends = a;
                SplashScreen.FStatus = b;
                RunOnUiThread(() =>
                {
                    popupLoading.Dismiss();
                    seelistFriends();
                    setnListF();
                    if (friendAnswer == "1")
                    {
                        Toast.MakeText(this, Resources.GetString(Resource.String.fjdone), ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, Resources.GetString(Resource.String.fRdone), ToastLength.Short).Show();
                    }
                });
            });
            try
            {
                await SplashScreen.gameHub.Start();
            }
            catch
            {
                popupLoading.Dismiss();
                Toast.MakeText(this, "Cannot connect to server! Please, check your connection.", ToastLength.Short).Show();
                return;
            }
            try
            {
                await SplashScreen.gameProxy.Invoke("AcceptDecline", reqDeviceID, SplashScreen.tick, friendAnswer);
            }
            catch
            {
                popupLoading.Dismiss();
                Toast.MakeText(this, "Cannot connect to server! Please, check your connection.", ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Stores the received games and opponents, then opens GamePage and finishes this activity.
        /// Only OnBackPressed calls it, after a game request was confirmed.
        /// </summary>
        public async void RefreshGames()
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            SplashScreen.gameProxy.On<List<Game>, List<UserDetail>>("refreshMyGames", (a, b) =>
            {
                SplashScreen.Games = a;
                SplashScreen.OppUsers = b;
                // A placeholder opponent with "?" as name and points is appended after the
                // server's list on every refresh.
                SplashScreen.OppUsers.Add(new UserDetail
                {
                    ConnectionId = "",
                    DeviceID = "",
                    UserLevel = "1",
                    UserPoints = "?",
                    UserRank = "2",
                    UserName = "?",
                    UserIcon = "1",
                    GamesCount = "2",
                    GameWin = "2",
                    GameDraw = "2",
                    GameLose = "2"
                });

                RunOnUiThread(() =>
                {
                    popupLoading.Dismiss();
                    Intent intent = new Intent(this, typeof(GamePage));
                    StartActivity(intent);
                    Finish();
                });
            });
            try
            {
                await SplashScreen.gameHub.Start();
            }
            catch
            {
                popupLoading.Dismiss();
                Toast.MakeText(this, "Cannot connect to server! Please, check your connection.", ToastLength.Short).Show();
                return;
            }
            try
            {
                await SplashScreen.gameProxy.Invoke("refreshGames", SplashScreen.tick);
            }
            catch
            {
                popupLoading.Dismiss();
                Toast.MakeText(this, "Cannot connect to server! Please, check your connection.", ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Walks MyFriends and FStatus together by index, and each entry with status "1" becomes a
        /// friend row. For example, statuses ["1","2","1"] give rows for entries 0 and 2,
        /// realfriends becomes [id0, id2], and tapping row 1 selects id2. FStatus needs at least as
        /// many entries as MyFriends, or ElementAt throws.
        /// </summary>
        void seelistFriends()
        {
            List<StoryListClass> someListFriends = new List<StoryListClass>();
            realfriends = new List<string>();
            // The adapter is assigned while the list is still empty; rows are then added to that
            // same list object.
            listFriends.Adapter = new StoryListAdapter8(this, someListFriends, false);

            for (int i = 0; i < SplashScreen.MyFriends.Count; i++)
            {
                if (SplashScreen.FStatus.ElementAt(i) == "1")
                {
                    var a = SplashScreen.MyFriends.ElementAt(i);
                    realfriends.Add(a.DeviceID);
                    slclass2 = new StoryListClass();
                    slclass2.Image = SetImaging(a.UserIcon);
                    slclass2.Title = a.UserName;
                    // The "Level" text shows the points followed by the level.
                    slclass2.txtList1 = "Level: " + a.UserPoints + " " + a.UserLevel;
                    slclass2.txtList2 = "Wins: " + a.GameWin + " Draws: " + a.GameDraw + " Defeats: " + a.GameLose;
                    slclass2.lockImage = Resource.Drawable.greenLockT;
                    someListFriends.Add(slclass2);
                    listFriendCount++;
                }
            }
            // Resizes the list to fit the rows just built.
            setListViewHeightBasedOnChildren(listFriends);
        }
        /// <summary>
        /// Same walk as seelistFriends, but status "2" entries become request rows and their device
        /// IDs go into requests. Titles get a "User: " prefix and these rows get no lock image.
        /// </summary>
        void setnListF()
        {
            requests = new List<string>();

            List<StoryListClass> someList = new List<StoryListClass>();
            listRequest.Adapter = new StoryListAdapter8(this, someList, false);

            for (int i = 0; i < SplashScreen.MyFriends.Count; i++)
            {
                if (SplashScreen.FStatus.ElementAt(i) == "2")
                {
                    var a = SplashScreen.MyFriends.ElementAt(i);

                    requests.Add(a.DeviceID);

                    slclass = new StoryListClass();

                    slclass.Image = SetImaging(a.UserIcon);
                    slclass.Title = "User: " + a.UserName;
                    slclass.txtList1 = "Level: " + a.UserPoints + " " + a.UserLevel;
                    slclass.txtList2 = "Wins: " + a.GameWin + " Draws: " + a.GameDraw + " Defeats: " + a.GameLose;
                    someList.Add(slclass);
                    listReqCount++;
                }
            }

            setListViewHeightBasedOnChildren(listRequest);
        }
        /// <summary>
        /// Maps the icon codes "1" to "6" to drawables; any other value, including null, returns 0.
        /// For example, "3" gives the cowboy drawable.
        /// </summary>
        public int SetImaging(string name)
        {
            int img = 0;
            if (name == "1")
            {
                img = Resource.Drawable.king;
            }
            else if (name == "2")
            {
                img = Resource.Drawable.docking;
            }
            else if (name == "3")
            {
                img = Resource.Drawable.cowboy;
            }
            else if (name == "4")
            {
                img = Resource.Drawable.chef;
            }
            else if (name == "5")
            {
                img = Resource.Drawable.worker;
            }
            else if (name == "6")
            {
                img = Resource.Drawable.shop;
            }
            return img;
        }

        /// <summary>
        /// Adds up the measured height of each row the adapter builds, plus one divider between
        /// each pair of rows, and writes the total into the layout height. For example, 3 rows of
        /// 120 px with a 2 px divider give 360 + 2 × 2 = 364.
        /// </summary>
        public void setListViewHeightBasedOnChildren(ListView listView)
        {
            IListAdapter listAdapter = listView.Adapter;

            if (listAdapter == null)
            {
                // pre-condition
                return;
            }
            int totalHeight = 0;

            for (int i = 0; i < listAdapter.Count; i++)
            {
                View listItem = listAdapter.GetView(i, null, listView);
                // Measure(0, 0) passes unspecified measure specs, so each row reports its natural
                // height.
                listItem.Measure(0, 0);
                totalHeight += listItem.MeasuredHeight;
            }

            ViewGroup.LayoutParams par = listView.LayoutParameters;
            par.Height = totalHeight + (listView.DividerHeight * (listAdapter.Count - 1));
        }

        /// <summary>
        /// Shows a focusable popup centred over the scroll view. Touches outside it are not
        /// accepted, so it stays until code dismisses it. The font is applied only in English.
        /// </summary>
        void showLoading()
        {
            View v1 = ((LayoutInflater)GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.LoadingPopup, null);
            TextView txtLoad = v1.FindViewById<TextView>(Resource.Id.txtLoad);

            if (SplashScreen.Lang == "en")
            {
                txtLoad.Typeface = SplashScreen.font;
                txtLoad.Text = "Loading, please wait...";
            }
            else
                txtLoad.Text = Resources.GetString(Resource.String.loadFriendsTrue);


            // The popup is as wide as its parent and as tall as its content.
            popupLoading = new Android.Widget.PopupWindow(v1, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupLoading.Focusable = true;
            popupLoading.OutsideTouchable = false;
            popupLoading.ShowAtLocation(sv, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// Builds the confirmation popup: true gives the accept/decline prompt for a request, and
        /// false gives the play prompt for a friend. Every button dismisses this popup.
        /// </summary>
        void isTrue(bool a)
        {
            View v2 = ((LayoutInflater)GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.PopupWindow, null);

            popupFriend = new Android.Widget.PopupWindow(v2, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupFriend.Focusable = true;
            // With a background set and OutsideTouchable true, a touch outside closes this popup,
            // unlike the loading popup.
            popupFriend.SetBackgroundDrawable(new ColorDrawable());
            popupFriend.OutsideTouchable = true;
            popupFriend.AnimationStyle = Resource.Style.popupAnimMe;

            TextView txtWant = (TextView)v2.FindViewById(Resource.Id.textView1);
            TextView txtTire = (TextView)v2.FindViewById(Resource.Id.textView2);
            Button btntrue = (Button)v2.FindViewById(Resource.Id.buttonTrue);
            Button btnCancel = (Button)v2.FindViewById(Resource.Id.buttonCancel);
            Button btnYes = (Button)v2.FindViewById(Resource.Id.button2);
            // The third button is hidden in both modes.
            btnYes.Visibility = ViewStates.Gone;

            if (SplashScreen.Lang == "en")
            {
                txtWant.Typeface = SplashScreen.font;
                txtTire.Typeface = SplashScreen.font;
                btntrue.Typeface = SplashScreen.font;
                btnCancel.Typeface = SplashScreen.font;
                btnYes.Typeface = SplashScreen.font;
            }

            if (a)
            {
                txtWant.Visibility = ViewStates.Gone;
                txtTire.Text = "Do you want to accept this friend request?";
                btntrue.Text = "Accept";
                btnCancel.Text = "Decline";

                btntrue.Click += delegate
                {
                    friendAnswer = "1";
                    AcceptORDecline();
                    popupFriend.Dismiss();
                    showLoading();
                };
                btnCancel.Click += delegate
                {
                    friendAnswer = "2";
                    AcceptORDecline();
                    popupFriend.Dismiss();
                    showLoading();
                };
            }
            else
            {
                txtWant.Visibility = ViewStates.Gone;
                txtTire.Text = "Do you want to play with that friend?";
                btntrue.Text = "Yes";
                btnCancel.Text = "No";

                btntrue.Click += delegate
                {
                    // The game level is the user's level capped at 5: "7" becomes "5" and "3"
                    // stays "3". Convert.ToInt16 throws if userLevel is not numeric.
                    gameLevel = userLevel;
                    gameOppLevel = "1";
                    if (System.Convert.ToInt16(userLevel) > 5)
                    {
                        gameLevel = "5";
                    }
                    StartGameRequest();
                    popupFriend.Dismiss();
                    showLoading();
                };
                btnCancel.Click += delegate
                {
                    popupFriend.Dismiss();
                };
            }

            popupFriend.ShowAtLocation(sv, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// After a confirmed game request, games are refreshed first, and RefreshGames' handler
        /// opens GamePage. Otherwise GamePage opens at once and this activity finishes.
        /// </summary>
        public override void OnBackPressed()
        {
            while (true)
            {
                if (isNewGameCreated)
                {
                    showLoading();
                    RefreshGames();
                    break;
                }
                else
                {
                    Intent intent1 = new Intent(this, typeof(GamePage));
                    StartActivity(intent1);
                    Finish();
                    break;
                }
            }
        }
        /// <summary>
        /// Runs the base teardown, then disposes this object and requests a full garbage
        /// collection.
        /// </summary>
        protected override void OnDestroy()
        {
            while (true)
            {
                base.OnDestroy();
                base.Dispose();
                System.GC.Collect();
                break;
            }
        }
    }
}
