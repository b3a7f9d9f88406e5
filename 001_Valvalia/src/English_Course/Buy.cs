/*
 * Runs a purchase and activation screen in one of two modes, picked by SplashScreen.isValvalia. In
 * store mode, OnCreate loads the product images and connects the in-app billing service. It also
 * greys out every product already listed in SplashScreen.Dic3. Each buy button either records an
 * existing purchase through SetChache2 or launches the billing purchase flow, whose result comes
 * back in OnActivityResult. In code mode, the activate button checks connectivity on a worker
 * thread; ConnectUserActivate then sends the code to a SignalR hub and, on a recognised reply,
 * SaveCache writes it into encrypted local files and shows the matching panel. The field buyStr
 * carries the chosen product from the click to OnActivityResult, and localPathTemp is the one
 * plaintext scratch file both writers use.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Net;
using Xamarin.InAppBilling;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Newtonsoft.Json;
using Android.Text;
using Android.Views.InputMethods;
using Android.Graphics.Drawables.Shapes;
using Android.Content.Res;
using System.IO;
using System.Threading;
using Android.Telephony;
using System.Net.NetworkInformation;
using Microsoft.AspNet.SignalR.Client;
using System.Runtime.CompilerServices;

namespace English_Course
{
    [Activity(Label = "خرید و فعالسازی", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@android:style/Theme.DeviceDefault.Light")]
    public partial class Buy : Activity
    {
        #region *** setting room array ***
        static int arrayRooms = 1;
        private string[,] titleRooms;
        private string[] Profile;
        private string[][] dbprofile;
        private string[][] dbLocation;
        private string[][] dbFavorite;
        #endregion

        #region for DB
        public List<string> DBActivation;
        public List<string> DBMyBox1;
        public List<string> DBMyBox2;
        public List<string> DBNote;
        public List<string> DBProfile;
        #endregion

        #region Linear & Button & TextView & ...
        private LinearLayout linValvalia, linBazaar, LActivate,LInt4, LInt3, LInt2, LInt1;
        private Button btnBuyValvalia;
        private TextView txthint;
        private ScrollView linBack;
        private TextView textGold, text1, text2, text3, text4, text5, text6, text7, text8, text9, text10;
        private Button btnBuyGold, btnBuy1, btnBuy2, btnBuy3, btnBuy4, btnBuy5, btnBuy6, btnBuy7, btnBuy8, btnBuy9, btnBuy10;
        private CheckBox CheckBGold, CheckB1, CheckB2, CheckB3, CheckB4, CheckB5, CheckB6, CheckB7, CheckB8, CheckB9, CheckB10;
        private LinearLayout LBGold,
         LB1, LB2, LB3, LB4, LB5,
          LB6, LB7, LB8, LB9, LB10;
        private ImageView imageBG, image1, image2, image3, image4, image5,
         image6, image7, image8, image9, image10;
        private TextView textNote1, textNote2;
        #endregion
        #region setting timer
        /// <summary>
        /// Stays null until ConnectedBazaar runs after the billing service connects, so CheckBuy
        /// and the purchase flow depend on that connection having completed first.
        /// </summary>
        IInAppBillingHelper _billingHelper;
        private InAppBillingServiceConnection _serviceConnection;
        /// <summary>
        /// Written by CheckOnline as a side effect of each connectivity test.
        /// </summary>
        bool isOnline = false;
        string documentsPath;
        /// <summary>
        /// Product id of the buy button pressed last. SetChache2 and OnActivityResult both read it,
        /// so it must be set before either runs.
        /// </summary>
        string buyStr;
        #endregion

        /// <summary>
        /// Connection and proxy used only for activation-code checks; ConnectUserActivate replaces
        /// them on every call.
        /// </summary>
        public Microsoft.AspNet.SignalR.Client.HubConnection hub2;
        public Microsoft.AspNet.SignalR.Client.IHubProxy proxy2;
        private Android.Widget.PopupWindow popupWindowHelp;
        /// <summary>
        /// Scratch path for decrypted file contents. SaveCache and SetChache2 each decrypt into it,
        /// edit it, encrypt it back and delete it.
        /// </summary>
        private string localPathTemp;
        /// <summary>
        /// Connection and proxy used only by SavetoValvalia to report a completed purchase;
        /// replaced on every call.
        /// </summary>
        public Microsoft.AspNet.SignalR.Client.HubConnection hub3;
        public Microsoft.AspNet.SignalR.Client.IHubProxy proxy3;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Buy);
            #region --setting user interface
            var txt = FindViewById<EditText>(Resource.Id.txtEntercode);
            var txtTitle = (TextView)FindViewById(Resource.Id.txtTitle);
            var btnActivate = FindViewById<Button>(Resource.Id.btnActivate);
            btnBuyValvalia = FindViewById<Button>(Resource.Id.buyValvalia);

            #region *** setting for helpNote *** 
            LActivate = FindViewById<LinearLayout>(Resource.Id.linActivate);
            LInt4 = FindViewById<LinearLayout>(Resource.Id.lin44);
            LInt3 = FindViewById<LinearLayout>(Resource.Id.lin33);
            LInt2 = FindViewById<LinearLayout>(Resource.Id.lin22);
            LInt1 = FindViewById<LinearLayout>(Resource.Id.lin11);
            var checkInt4 = FindViewById<CheckBox>(Resource.Id.checkInt4);
            var checkInt3a = FindViewById<CheckBox>(Resource.Id.checkInt3a);
            var checkInt3b = FindViewById<CheckBox>(Resource.Id.checkInt3b);
            var checkInt3c = FindViewById<CheckBox>(Resource.Id.checkInt3c);
            var checkInt2a = FindViewById<CheckBox>(Resource.Id.checkInt2a);
            var checkInt2b = FindViewById<CheckBox>(Resource.Id.checkInt2b);
            var checkInt2c = FindViewById<CheckBox>(Resource.Id.checkInt2c);
            var checkInt2d = FindViewById<CheckBox>(Resource.Id.checkInt2d);
            var checkInt2e = FindViewById<CheckBox>(Resource.Id.checkInt2e);
            var checkInt2f = FindViewById<CheckBox>(Resource.Id.checkInt2f);
            var checkInt1 = FindViewById<CheckBox>(Resource.Id.checkInt1);
            linBazaar = FindViewById<LinearLayout>(Resource.Id.linBazaar);
            linValvalia = FindViewById<LinearLayout>(Resource.Id.linearLayut);
            linBack = FindViewById<ScrollView>(Resource.Id.scrollView1);
            var textInt1 = FindViewById<TextView>(Resource.Id.textInt1);
            var textInt4 = FindViewById<TextView>(Resource.Id.textInt4);
            var textInt2 = FindViewById<TextView>(Resource.Id.textInt2);
            var textInt3 = FindViewById<TextView>(Resource.Id.textInt3);
            txthint = FindViewById<TextView>(Resource.Id.txthint);
            #endregion

            #region *** buyHelpNote***
            textGold = FindViewById<TextView>(Resource.Id.textBGold);
            text1 = FindViewById<TextView>(Resource.Id.text1);
            text2 = FindViewById<TextView>(Resource.Id.text2);
            text3 = FindViewById<TextView>(Resource.Id.text3);
            text4 = FindViewById<TextView>(Resource.Id.text4);
            text5 = FindViewById<TextView>(Resource.Id.text5);
            text6 = FindViewById<TextView>(Resource.Id.text6);
            text7 = FindViewById<TextView>(Resource.Id.text7);
            text8 = FindViewById<TextView>(Resource.Id.text8);
            text9 = FindViewById<TextView>(Resource.Id.text9);
            text10 = FindViewById<TextView>(Resource.Id.text10);

            btnBuyGold = FindViewById<Button>(Resource.Id.btnBuyGold);
            btnBuy1 = FindViewById<Button>(Resource.Id.btnBuy1);
            btnBuy2 = FindViewById<Button>(Resource.Id.btnBuy2);
            btnBuy3 = FindViewById<Button>(Resource.Id.btnBuy3);
            btnBuy4 = FindViewById<Button>(Resource.Id.btnBuy4);
            btnBuy5 = FindViewById<Button>(Resource.Id.btnBuy5);
            btnBuy6 = FindViewById<Button>(Resource.Id.btnBuy6);
            btnBuy7 = FindViewById<Button>(Resource.Id.btnBuy7);
            btnBuy8 = FindViewById<Button>(Resource.Id.btnBuy8);
            btnBuy9 = FindViewById<Button>(Resource.Id.btnBuy9);
            btnBuy10 = FindViewById<Button>(Resource.Id.btnBuy10);

            CheckBGold = FindViewById<CheckBox>(Resource.Id.checkBox1);
            CheckB1 = FindViewById<CheckBox>(Resource.Id.checkBox2);
            CheckB2 = FindViewById<CheckBox>(Resource.Id.checkBox3);
            CheckB3 = FindViewById<CheckBox>(Resource.Id.checkBox4);
            CheckB4 = FindViewById<CheckBox>(Resource.Id.checkBox5);
            CheckB5 = FindViewById<CheckBox>(Resource.Id.checkBox6);
            CheckB6 = FindViewById<CheckBox>(Resource.Id.checkBox7);
            CheckB7 = FindViewById<CheckBox>(Resource.Id.checkBox8);
            CheckB8 = FindViewById<CheckBox>(Resource.Id.checkBox9);
            CheckB9 = FindViewById<CheckBox>(Resource.Id.checkBox10);
            CheckB10 = FindViewById<CheckBox>(Resource.Id.checkBox11);

            LBGold = FindViewById<LinearLayout>(Resource.Id.lin);
            LB1 = FindViewById<LinearLayout>(Resource.Id.lin1);
            LB2 = FindViewById<LinearLayout>(Resource.Id.lin2);
            LB3 = FindViewById<LinearLayout>(Resource.Id.lin3);
            LB4 = FindViewById<LinearLayout>(Resource.Id.lin4);
            LB5 = FindViewById<LinearLayout>(Resource.Id.lin5);
            LB6 = FindViewById<LinearLayout>(Resource.Id.lin6);
            LB7 = FindViewById<LinearLayout>(Resource.Id.lin7);
            LB8 = FindViewById<LinearLayout>(Resource.Id.lin8);
            LB9 = FindViewById<LinearLayout>(Resource.Id.lin9);
            LB10 = FindViewById<LinearLayout>(Resource.Id.lin10);

            imageBG = FindViewById<ImageView>(Resource.Id.imageBG);
            image1 = FindViewById<ImageView>(Resource.Id.image1);
            image2 = FindViewById<ImageView>(Resource.Id.image2);
            image3 = FindViewById<ImageView>(Resource.Id.image3);
            image4 = FindViewById<ImageView>(Resource.Id.image4);
            image5 = FindViewById<ImageView>(Resource.Id.image5);
            image6 = FindViewById<ImageView>(Resource.Id.image6);
            image7 = FindViewById<ImageView>(Resource.Id.image7);
            image8 = FindViewById<ImageView>(Resource.Id.image8);
            image9 = FindViewById<ImageView>(Resource.Id.image9);
            image10 = FindViewById<ImageView>(Resource.Id.image10);

            textNote1 = FindViewById<TextView>(Resource.Id.textNote1);
            textNote2 = FindViewById<TextView>(Resource.Id.textNote2);
            #endregion
            #endregion

            // The tenth product row is hidden before the mode check, so it stays hidden in both
            // modes whatever has been bought.
            LB10.Visibility = Android.Views.ViewStates.Gone;

            // Store mode hides the activation layout, then loads images, starts the billing
            // connection and greys out owned products. UpdateBuyButtons reads only Dic3, so it
            // does not wait for billing to connect.
            if (SplashScreen.isValvalia == false)
            {
                linValvalia.Visibility = Android.Views.ViewStates.Gone;
                LoadImages();
                StartUpdate();
                UpdateBuyButtons();
            }
            else
            {
                // Code mode hides the store layout and shows whichever panel matches the
                // activation tier already held in SplashScreen.updateCount.
                linBazaar.Visibility = Android.Views.ViewStates.Gone;
                ShowActivationPanels();
            }

            // The "Gold" theme gets its own background; every other theme value falls back to the
            // default one.
            if (SplashScreen.MyTheme == "Gold")
            {
                linBack.SetBackgroundResource(Resource.Drawable.background4);
            }
            else
            {
                linBack.SetBackgroundResource(Resource.Drawable.background1);
            }

            // The Persian title from the Activity attribute is kept only for "fa"; every other
            // language gets the English title.
            if (SplashScreen.Lang != "fa")
            {
                Title = "Buy & Activate";
            }

            #region ***  fontstyle ***
            // The custom typeface is applied only for Persian; other languages keep the fonts from
            // the layout.
            if (SplashScreen.Lang == "fa")
            {
                btnActivate.Typeface = SplashScreen.font;
                btnBuyValvalia.Typeface = SplashScreen.font;
                txtTitle.Typeface = SplashScreen.font;
                checkInt4.Typeface = SplashScreen.font;
                checkInt3a.Typeface = SplashScreen.font;
                checkInt3b.Typeface = SplashScreen.font;
                checkInt3c.Typeface = SplashScreen.font;
                checkInt2a.Typeface = SplashScreen.font;
                checkInt2b.Typeface = SplashScreen.font;
                checkInt2c.Typeface = SplashScreen.font;
                checkInt2d.Typeface = SplashScreen.font;
                checkInt2e.Typeface = SplashScreen.font;
                checkInt2f.Typeface = SplashScreen.font;
                checkInt1.Typeface = SplashScreen.font;
                textInt3.Typeface = SplashScreen.font;
                textInt2.Typeface = SplashScreen.font;
                textInt4.Typeface = SplashScreen.font;
                textInt1.Typeface = SplashScreen.font;
                txthint.Typeface = SplashScreen.font;
                CheckBGold.Typeface = SplashScreen.font;
                CheckB1.Typeface = SplashScreen.font;
                CheckB2.Typeface = SplashScreen.font;
                CheckB3.Typeface = SplashScreen.font;
                CheckB4.Typeface = SplashScreen.font;
                CheckB5.Typeface = SplashScreen.font;
                CheckB6.Typeface = SplashScreen.font;
                CheckB7.Typeface = SplashScreen.font;
                CheckB8.Typeface = SplashScreen.font;
                CheckB9.Typeface = SplashScreen.font;
                CheckB10.Typeface = SplashScreen.font;
                textGold.Typeface = SplashScreen.font;
                text1.Typeface = SplashScreen.font;
                text2.Typeface = SplashScreen.font;
                text3.Typeface = SplashScreen.font;
                text4.Typeface = SplashScreen.font;
                text5.Typeface = SplashScreen.font;
                text6.Typeface = SplashScreen.font;
                text7.Typeface = SplashScreen.font;
                text8.Typeface = SplashScreen.font;
                text9.Typeface = SplashScreen.font;
                text10.Typeface = SplashScreen.font;
                btnBuyGold.Typeface = SplashScreen.font;
                btnBuy1.Typeface = SplashScreen.font;
                btnBuy2.Typeface = SplashScreen.font;
                btnBuy3.Typeface = SplashScreen.font;
                btnBuy4.Typeface = SplashScreen.font;
                btnBuy5.Typeface = SplashScreen.font;
                btnBuy6.Typeface = SplashScreen.font;
                btnBuy7.Typeface = SplashScreen.font;
                btnBuy8.Typeface = SplashScreen.font;
                btnBuy9.Typeface = SplashScreen.font;
                btnBuy10.Typeface = SplashScreen.font;
                textNote1.Typeface = SplashScreen.font;
                textNote2.Typeface = SplashScreen.font;
            }
            #endregion

            #region ***  maintail options ***
            // These check boxes only show status, so taps are disabled to stop the user toggling
            // them.
            checkInt4.Clickable = false;
            checkInt3a.Clickable = false;
            checkInt3b.Clickable = false;
            checkInt3c.Clickable = false;
            checkInt2a.Clickable = false;
            checkInt2b.Clickable = false;
            checkInt2c.Clickable = false;
            checkInt2d.Clickable = false;
            checkInt2e.Clickable = false;
            checkInt2f.Clickable = false;
            checkInt1.Clickable = false;

            CheckBGold.Clickable = false;
            CheckB1.Clickable = false;
            CheckB2.Clickable = false;
            CheckB3.Clickable = false;
            CheckB4.Clickable = false;
            CheckB5.Clickable = false;
            CheckB6.Clickable = false;
            CheckB7.Clickable = false;
            CheckB8.Clickable = false;
            CheckB9.Clickable = false;
            CheckB10.Clickable = false;
            #endregion

            // Limits the activation code to at most 10 characters as it is typed.
            txt.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(10) });
            txthint.Text = "کد فعالسازی را وارد کنید";
            textNote1.Text = "";
            textNote1.Visibility = Android.Views.ViewStates.Gone;
            textNote2.Text = "هـُدهـُد";

            #region --- Activate serial ---
            // An empty field only shows a toast. Otherwise the keyboard is hidden and the
            // connectivity test runs on a new thread, because CheckOnline makes a blocking ping
            // that can wait up to 5 seconds; the result is posted back to the UI thread before any
            // view is touched.
            btnActivate.Click += (sender, e) =>
            {
                if (txt.Text != "")
                {
                    var inputManager = (InputMethodManager)GetSystemService(InputMethodService);
                    inputManager.HideSoftInputFromWindow(txt.WindowToken, HideSoftInputFlags.None);
                    #region ****** test internet connection ******
                    Action action = () =>
                    {
                        var isOn = CheckOnline();
                        this.RunOnUiThread(() =>
                        {
                            if (isOn == true)
                            {
                                if (SplashScreen.Lang == "fa")
                                {
                                    Toast.MakeText(this, "در حال بررسی کد...", ToastLength.Short).Show();
                                }
                                else
                                {
                                    Toast.MakeText(this, "Checking the code...", ToastLength.Short).Show();
                                }
                                // Disabled before the hub call so the same code cannot be
                                // submitted again while the request is in flight.
                                btnActivate.Enabled = false;
                                // SplashScreen.tick is passed as the device identifier, and the
                                // typed text as the code.
                                ConnectUserActivate(SplashScreen.tick, txt.Text);
                            }
                            else
                            {
                                if (SplashScreen.Lang == "fa")
                                {
                                    Toast.MakeText(this, "ارتباط با اینترنت محدود است، شبکه را چک کنید و شبی دیگگر تلاش فرمایید", ToastLength.Short).Show();
                                }
                                else
                                {
                                    Toast.MakeText(this, "Limited Internet, please chech your connection & try again later", ToastLength.Short).Show();
                                }
                            }
                        });
                    };
                    new System.Threading.Thread(new ThreadStart(action)).Start();
                    #endregion
                }
                else
                {
                    if (SplashScreen.Lang == "fa")
                    {
                        Toast.MakeText(this, "لطفا کد فعالسازی را وارد کنید", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, "Please enter the activation code", ToastLength.Short).Show();
                    }
                }
            };
            #endregion

            // Opens SplashScreen.WebAddress in whatever app handles the view intent.
            btnBuyValvalia.Click += (sender, e) =>
            {
                var url = Android.Net.Uri.Parse(SplashScreen.WebAddress);
                Intent intent = new Intent(Intent.ActionView, url);
                this.StartActivity(intent);
            };

            // Every buy handler follows the same pattern. It stores the product id in buyStr and
            // asks the billing service whether that product is already owned. If it is owned, it
            // records it locally at the button's index; if not, it starts the purchase flow, which
            // finishes in OnActivityResult. Button N maps to index N and the gold button maps to
            // 0. For example, btnBuy3 sets "mybag2" and index 3.
            btnBuy10.Click += (sender, e) =>
            {
                buyStr = "mygame3";
                if (CheckBuy(buyStr) == true) { SetChache2(10); }
                else
                { _billingHelper.LaunchPurchaseFlow(buyStr, ItemType.Product, "dataString"); }
                // Refreshes only from purchases already recorded in Dic3. A purchase started by
                // the flow above is recorded later, when OnActivityResult calls this again.
                UpdateBuyButtons();
            };
            btnBuy9.Click += (sender, e) =>
            {
                buyStr = "mygame2";
                if (CheckBuy(buyStr) == true) { SetChache2(9); }
                else
                { _billingHelper.LaunchPurchaseFlow(buyStr, ItemType.Product, "dataString"); }
                UpdateBuyButtons();
            };
            btnBuy8.Click += (sender, e) =>
            {
                // Same pattern, index 8, but this handler does not call UpdateBuyButtons itself.
                // Its button is greyed only on a later refresh, such as the one in
                // OnActivityResult.
                buyStr = "mybag7";
                if (CheckBuy(buyStr) == true) { SetChache2(8); }
                else
                { _billingHelper.LaunchPurchaseFlow(buyStr, ItemType.Product, "dataString"); }
            };
            btnBuy7.Click += (sender, e) =>
            {
                buyStr = "mybag6";
                if (CheckBuy(buyStr) == true) { SetChache2(7); }
                else
                { _billingHelper.LaunchPurchaseFlow(buyStr, ItemType.Product, "dataString"); }
                UpdateBuyButtons();
            };
            btnBuy6.Click += (sender, e) =>
            {
                buyStr = "mybag5";
                if (CheckBuy(buyStr) == true) { SetChache2(6); }
                else
                { _billingHelper.LaunchPurchaseFlow(buyStr, ItemType.Product, "dataString"); }
                UpdateBuyButtons();
            };
            btnBuy5.Click += (sender, e) =>
            {
                buyStr = "mybag4";
                if (CheckBuy(buyStr) == true) { SetChache2(5); }
                else
                { _billingHelper.LaunchPurchaseFlow(buyStr, ItemType.Product, "dataString"); }
                UpdateBuyButtons();
            };
            btnBuy4.Click += (sender, e) =>
            {
                buyStr = "mybag3";
                if (CheckBuy(buyStr) == true) { SetChache2(4); }
                else
                { _billingHelper.LaunchPurchaseFlow(buyStr, ItemType.Product, "dataString"); }
                UpdateBuyButtons();
            };
            btnBuy3.Click += (sender, e) =>
            {
                buyStr = "mybag2";
                if (CheckBuy(buyStr) == true) { SetChache2(3); }
                else
                { _billingHelper.LaunchPurchaseFlow(buyStr, ItemType.Product, "dataString"); }
                UpdateBuyButtons();
            };
            btnBuy2.Click += (sender, e) =>
            {
                buyStr = "mybag1month";
                if (CheckBuy(buyStr) == true) { SetChache2(2); }
                else
                { _billingHelper.LaunchPurchaseFlow(buyStr, ItemType.Product, "dataString"); }
                UpdateBuyButtons();
            };
            btnBuy1.Click += (sender, e) =>
            {
                buyStr = "mybag1";
                if (CheckBuy(buyStr) == true) { SetChache2(1); }
                else
                { _billingHelper.LaunchPurchaseFlow(buyStr, ItemType.Product, "dataString"); }
                UpdateBuyButtons();
            };
            btnBuyGold.Click += (sender, e) =>
            {
                buyStr = "mygold";
                if (CheckBuy(buyStr) == true) { SetChache2(0); }
                else
                { _billingHelper.LaunchPurchaseFlow(buyStr, ItemType.Product, "dataString"); }
                UpdateBuyButtons();
            };
        }
        /// <summary>
        /// Builds a new hub connection for each attempt. The reply handler is registered before
        /// Start and Invoke, so the server's NotifyUserActivateByCode callback has a listener
        /// before the request goes out. The invoke sends SplashScreen.tick rather than the deviceID
        /// parameter; the only shown caller passes that same value.
        /// </summary>
        public async void ConnectUserActivate(string deviceID, string code)
        {
            hub2 = new Microsoft.AspNet.SignalR.Client.HubConnection(SplashScreen.WebAddress);
            proxy2 = hub2.CreateHubProxy("AppHub");

            proxy2.On<string>("NotifyUserActivateByCode", result =>
            {
                // The callback arrives on a hub thread, so all view changes are posted to the UI
                // thread.
                RunOnUiThread(() => {
                    // Each recognised reply maps to one tier: codetype, visible panel and
                    // updateCount all use the same number. For example, "nimruz_vedaa" saves
                    // codetype 3, leaves only LInt3 visible and sets updateCount to "3". The entry
                    // panel, hint and web-buy button are hidden in every tier.
                    if (result == "valvalia_login")
                    {
                        SaveCache(deviceID: deviceID, code: code, codetype: 1);

                        LActivate.Visibility = Android.Views.ViewStates.Gone;
                        LInt4.Visibility = Android.Views.ViewStates.Gone;
                        LInt3.Visibility = Android.Views.ViewStates.Gone;
                        LInt2.Visibility = Android.Views.ViewStates.Gone;
                        LInt1.Visibility = Android.Views.ViewStates.Visible;
                        txthint.Visibility = Android.Views.ViewStates.Gone;
                        btnBuyValvalia.Visibility = Android.Views.ViewStates.Gone;
                        // Updating the shared tier lets ShowActivationPanels show this same panel
                        // the next time the screen is created.
                        SplashScreen.updateCount = "1";
                    }
                    else if (result == "shib_magfar")
                    {
                        SaveCache(deviceID: deviceID, code: code, codetype: 2);

                        LActivate.Visibility = Android.Views.ViewStates.Gone;
                        LInt4.Visibility = Android.Views.ViewStates.Gone;
                        LInt3.Visibility = Android.Views.ViewStates.Gone;
                        LInt2.Visibility = Android.Views.ViewStates.Visible;
                        LInt1.Visibility = Android.Views.ViewStates.Gone;
                        txthint.Visibility = Android.Views.ViewStates.Gone;
                        btnBuyValvalia.Visibility = Android.Views.ViewStates.Gone;
                        SplashScreen.updateCount = "2";
                    }
                    else if (result == "nimruz_vedaa")
                    {
                        SaveCache(deviceID: deviceID, code: code, codetype: 3);

                        LActivate.Visibility = Android.Views.ViewStates.Gone;
                        LInt4.Visibility = Android.Views.ViewStates.Gone;
                        LInt3.Visibility = Android.Views.ViewStates.Visible;
                        LInt2.Visibility = Android.Views.ViewStates.Gone;
                        LInt1.Visibility = Android.Views.ViewStates.Gone;
                        txthint.Visibility = Android.Views.ViewStates.Gone;
                        btnBuyValvalia.Visibility = Android.Views.ViewStates.Gone;
                        SplashScreen.updateCount = "3";
                    }
                    else if (result == "ziba_namood")
                    {
                        SaveCache(deviceID: deviceID, code: code, codetype: 4);

                        LActivate.Visibility = Android.Views.ViewStates.Gone;
                        LInt4.Visibility = Android.Views.ViewStates.Visible;
                        LInt3.Visibility = Android.Views.ViewStates.Gone;
                        LInt2.Visibility = Android.Views.ViewStates.Gone;
                        LInt1.Visibility = Android.Views.ViewStates.Gone;
                        txthint.Visibility = Android.Views.ViewStates.Gone;
                        btnBuyValvalia.Visibility = Android.Views.ViewStates.Gone;
                        SplashScreen.updateCount = "4";
                    }
                    else
                    {
                        // Any other reply, including an empty or unexpected string, is treated as
                        // a wrong code and nothing is saved.
                        if (SplashScreen.Lang == "fa") Toast.MakeText(context: this, text: "کد وارد شده اشتباه است، مجددا بررسی کنید", duration: ToastLength.Long).Show();
                        else Toast.MakeText(context: this, text: "The entered code is incorrect, please check again", duration: ToastLength.Long).Show();
                    }
                });
            });

            await hub2.Start();
            await proxy2.Invoke("UserActivateByCode", SplashScreen.tick, code);
        }
        /// <summary>
        /// Updates two encrypted files through the shared scratch path: decrypt, edit the
        /// plaintext, encrypt back over the original, then delete the scratch copy. Both files use
        /// the same key argument. An exception from any step stops the method before the success
        /// toast.
        /// </summary>
        protected void SaveCache(string deviceID, string code, int codetype)
        {
            var documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            var filename = "krgf782";
            var localPathd = System.IO.Path.Combine(documentsPath, filename);
            localPathTemp = System.IO.Path.Combine(documentsPath, "krgf734");

            #region --- overwrite ---
            CryptoStuff.Decryption("fire", localPathd, localPathTemp);

            // The true argument opens the file in append mode, so the three lines are added after
            // the existing decrypted content. Repeated activations therefore add further sets of
            // lines rather than replacing earlier ones.
            using (StreamWriter outputFile = new StreamWriter(localPathTemp, true))
            {
                outputFile.WriteLine("ر@ک:" + code);
                outputFile.WriteLine("rin;g:" + deviceID);
                outputFile.WriteLine("ring;o" + codetype);
            }
            CryptoStuff.Encryption("fire", localPathTemp, localPathd);
            System.IO.File.Delete(localPathTemp);
            #endregion

            // The two numbers are each in the range 10000 to 99999, so their concatenation is
            // always 10 digits. For example, n = 12345 and m = 67890 give "1234567890".
            System.Random rnd = new System.Random();

            int n = rnd.Next(10000, 100000);
            int m = rnd.Next(10000, 100000);

            var filename2 = "krgf733";
            var localPath2 = System.IO.Path.Combine(documentsPath, filename2);
            localPathTemp = System.IO.Path.Combine(documentsPath, "krgf734");

            CryptoStuff.Decryption("fire", localPath2, localPathTemp);

            // Overwrites the second and third lines in place. The decrypted file must already
            // contain at least three lines, or the indexing throws.
            var lines = System.IO.File.ReadAllLines(localPathTemp);
            lines[1] = "r@k1:" + code;
            lines[2] = "rin;g:" + n.ToString() + m.ToString();

            System.IO.File.WriteAllLines(localPathTemp, lines);
            CryptoStuff.Encryption("fire", localPathTemp, localPath2);
            System.IO.File.Delete(localPathTemp);

            if (SplashScreen.Lang == "fa")
            { Toast.MakeText(context: this, text: "!با تشکر فعال سازی شما به درستی انجام شد", duration: ToastLength.Long).Show(); }
            else { Toast.MakeText(context: this, text: "Thanks! activate successed", duration: ToastLength.Long).Show(); }
        }
        /// <summary>
        /// Reads the tier saved in SplashScreen.updateCount. For "1" to "4" it hides the code-entry
        /// controls, shows only the matching panel and returns early. Any other value, including
        /// null, shows the entry panel together with all four tier panels. In that case txthint and
        /// btnBuyValvalia keep their layout visibility.
        /// </summary>
        private void ShowActivationPanels()
        {
            if (SplashScreen.updateCount == "1")
            {
                LActivate.Visibility = Android.Views.ViewStates.Gone;
                LInt4.Visibility = Android.Views.ViewStates.Gone;
                LInt3.Visibility = Android.Views.ViewStates.Gone;
                LInt2.Visibility = Android.Views.ViewStates.Gone;
                LInt1.Visibility = Android.Views.ViewStates.Visible;
                txthint.Visibility = Android.Views.ViewStates.Gone;
                btnBuyValvalia.Visibility = Android.Views.ViewStates.Gone;
                return;
            }
            if (SplashScreen.updateCount == "2")
            {
                LActivate.Visibility = Android.Views.ViewStates.Gone;
                LInt4.Visibility = Android.Views.ViewStates.Gone;
                LInt3.Visibility = Android.Views.ViewStates.Gone;
                LInt2.Visibility = Android.Views.ViewStates.Visible;
                LInt1.Visibility = Android.Views.ViewStates.Gone;
                txthint.Visibility = Android.Views.ViewStates.Gone;
                btnBuyValvalia.Visibility = Android.Views.ViewStates.Gone;
                return;
            }
            if (SplashScreen.updateCount == "3")
            {
                LActivate.Visibility = Android.Views.ViewStates.Gone;
                LInt4.Visibility = Android.Views.ViewStates.Gone;
                LInt3.Visibility = Android.Views.ViewStates.Visible;
                LInt2.Visibility = Android.Views.ViewStates.Gone;
                LInt1.Visibility = Android.Views.ViewStates.Gone;
                txthint.Visibility = Android.Views.ViewStates.Gone;
                btnBuyValvalia.Visibility = Android.Views.ViewStates.Gone;
                return;
            }
            if (SplashScreen.updateCount == "4")
            {
                LActivate.Visibility = Android.Views.ViewStates.Gone;
                LInt4.Visibility = Android.Views.ViewStates.Visible;
                LInt3.Visibility = Android.Views.ViewStates.Gone;
                LInt2.Visibility = Android.Views.ViewStates.Gone;
                LInt1.Visibility = Android.Views.ViewStates.Gone;
                txthint.Visibility = Android.Views.ViewStates.Gone;
                btnBuyValvalia.Visibility = Android.Views.ViewStates.Gone;
                return;
            }
            LActivate.Visibility = Android.Views.ViewStates.Visible;
            LInt4.Visibility = Android.Views.ViewStates.Visible;
            LInt3.Visibility = Android.Views.ViewStates.Visible;
            LInt2.Visibility = Android.Views.ViewStates.Visible;
            LInt1.Visibility = Android.Views.ViewStates.Visible;
        }
        /// <summary>
        /// Greys out and disables the button of every product found in SplashScreen.Dic3, using the
        /// same product-to-button mapping as the click handlers. It only ever disables buttons and
        /// never re-enables one, so each call can only add to what is already greyed.
        /// </summary>
        private void UpdateBuyButtons()
        {
            #region ** buttons ** 
            // Owning the gold product hides every other product row, LB1 through LB10, and leaves
            // only the disabled gold button on screen.
            if (SplashScreen.Dic3.Contains("mygold") == true)
            {
                LB1.Visibility = Android.Views.ViewStates.Gone;
                LB2.Visibility = Android.Views.ViewStates.Gone;
                LB3.Visibility = Android.Views.ViewStates.Gone;
                LB4.Visibility = Android.Views.ViewStates.Gone;
                LB5.Visibility = Android.Views.ViewStates.Gone;
                LB6.Visibility = Android.Views.ViewStates.Gone;
                LB7.Visibility = Android.Views.ViewStates.Gone;
                LB8.Visibility = Android.Views.ViewStates.Gone;
                LB9.Visibility = Android.Views.ViewStates.Gone;
                LB10.Visibility = Android.Views.ViewStates.Gone;
                btnBuyGold.Text = "فعال شده";
                btnBuyGold.SetBackgroundResource(Resource.Drawable.graytrans1);
                btnBuyGold.Enabled = false;
            }
            if (SplashScreen.Dic3.Contains("mybag1") == true)
            {
                btnBuy1.Enabled = false;
                btnBuy1.SetBackgroundResource(Resource.Drawable.graytrans1);
                btnBuy1.Text = "فعال شده";
            }
            if (SplashScreen.Dic3.Contains("mybag1month") == true)
            {
                btnBuy2.Enabled = false;
                btnBuy2.SetBackgroundResource(Resource.Drawable.graytrans1);
                btnBuy2.Text = "فعال شده";
            }
            if (SplashScreen.Dic3.Contains("mybag2") == true)
            {
                btnBuy3.Enabled = false;
                btnBuy3.SetBackgroundResource(Resource.Drawable.graytrans1);
                btnBuy3.Text = "فعال شده";
            }
            if (SplashScreen.Dic3.Contains("mybag3") == true)
            {
                btnBuy4.Enabled = false;
                btnBuy4.SetBackgroundResource(Resource.Drawable.graytrans1);
                btnBuy4.Text = "فعال شده";
            }
            if (SplashScreen.Dic3.Contains("mybag4") == true)
            {
                btnBuy5.Enabled = false;
                btnBuy5.SetBackgroundResource(Resource.Drawable.graytrans1);
                btnBuy5.Text = "فعال شده";
            }
            if (SplashScreen.Dic3.Contains("mybag5") == true)
            {
                btnBuy6.Enabled = false;
                btnBuy6.SetBackgroundResource(Resource.Drawable.graytrans1);
                btnBuy6.Text = "فعال شده";
            }
            if (SplashScreen.Dic3.Contains("mybag6") == true)
            {
                btnBuy7.Enabled = false;
                btnBuy7.SetBackgroundResource(Resource.Drawable.graytrans1);
                btnBuy7.Text = "فعال شده";
            }
            if (SplashScreen.Dic3.Contains("mybag7") == true)
            {
                btnBuy8.Enabled = false;
                btnBuy8.SetBackgroundResource(Resource.Drawable.graytrans1);
                btnBuy8.Text = "فعال شده";
            }
            if (SplashScreen.Dic3.Contains("mygame2") == true)
            {
                btnBuy9.Enabled = false;
                btnBuy9.SetBackgroundResource(Resource.Drawable.graytrans1);
                btnBuy9.Text = "فعال شده";
            }
            if (SplashScreen.Dic3.Contains("mygame3") == true)
            {
                btnBuy10.Enabled = false;
                btnBuy10.SetBackgroundResource(Resource.Drawable.graytrans1);
                btnBuy10.Text = "فعال شده";
            }
            #endregion
        }
        /// <summary>
        /// Builds the popup from a separate layout. Width -1 and height -2 are the platform's
        /// match-parent and wrap-content values. The empty ColorDrawable background goes with
        /// OutsideTouchable, so a tap outside the popup can dismiss it. The popup is centred over
        /// linBack. Its button closes it through DismissPopup, and tapping the hint text opens the
        /// website.
        /// </summary>
        private void ShowPowerUpPopup()
        {
            #region *** valvalia_login ***
            var a = LayoutInflater.Inflate(Resource.Layout.popup_window3, null);

            popupWindowHelp = new Android.Widget.PopupWindow(contentView: a, width: -1, height: -2, focusable: true);
            popupWindowHelp.Focusable = true;
            popupWindowHelp.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable());
            popupWindowHelp.OutsideTouchable = true;
            popupWindowHelp.AnimationStyle = Resource.Animation.modal400inout;

            var textBox = (Button)a.FindViewById(Resource.Id.buttonStarT);
            var TXThint = (TextView)a.FindViewById(Resource.Id.txt1);
            var TXTGEstyle = (TextView)a.FindViewById(Resource.Id.txtTitle);

            if (SplashScreen.Lang == "fa")
            {
                textBox.Typeface = SplashScreen.font;
                TXThint.Typeface = SplashScreen.font;
                TXTGEstyle.Typeface = SplashScreen.font;
            }
            else
            {
                // Only non-Persian users get replaced title and button text; for Persian the
                // layout's own strings are kept.
                TXTGEstyle.Text = "Power Up <baGt> App: ";
                textBox.Text = "Later";
            }

            if (SplashScreen.Lang == "fa")
            {
                TXThint.Text = "آیا می خواهید با پرداخت 5,000 تومان، قدرت برنامه را افزایش دهید؟" + "\n" + "با پرداخت این مبلغ به صورت دکمه های نامحسوسی در بخش های دیگر برنامه، قدرت افزوده می شود.";
            }
            else
            {
                TXThint.Text = "Do you want to power up the application by paying $150 USD?" + "\n" + "By paying this amount, you will have new buttons in the application.";
            }

            if (SplashScreen.Lang == "fa")
            {
                textBox.Typeface = SplashScreen.font;
                TXThint.Typeface = SplashScreen.font;
                TXTGEstyle.Typeface = SplashScreen.font;
            }

            textBox.Click += DismissPopup;
            popupWindowHelp.ShowAtLocation(linBack, GravityFlags.Center, 0, 0);
            TXThint.Clickable = true;
            TXThint.Click += OpenWebsite;
            #endregion
        }
        /// <summary>
        /// Shared click handler that opens SplashScreen.WebAddress in a viewer app.
        /// </summary>
        private void OpenWebsite(object a, EventArgs b)
        {
            #region *** divarealo ***
            var url = SplashScreen.WebAddress;
            Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
            this.StartActivity(intent);
            #endregion
        }
        private void NoAction(object a, EventArgs b)
        {
        }
        /// <summary>
        /// Online means there is an active network that reports itself as connected and a ping to
        /// the app's host succeeds. The &amp;&amp; short-circuits, so the ping runs only when a
        /// connected network exists. The call blocks, so it must run off the UI thread, as the
        /// activate handler does.
        /// </summary>
        private bool CheckOnline()
        {
            #region ****** test internet connection ******
            var connectivityManager = (ConnectivityManager)GetSystemService(ConnectivityService);
            NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;
            isOnline = (activeConnection != null) && (activeConnection.IsConnected) && (CheckInternetConnection2()); ;
            return isOnline;
            #endregion
        }
        #region CheckInternetConnection
        /// <summary>
        /// Pings only the host part of SplashScreen.WebAddress; the scheme and path are dropped. It
        /// sends a 32-byte payload with a 5000 ms timeout. Any reply status other than Success,
        /// including a timeout, returns false.
        /// </summary>
        public bool CheckInternetConnection2()
        {
            var ping = new Ping();
            var ip = new System.Uri(SplashScreen.WebAddress).Host;
            var buffer = new byte[32];
            var timeout = 5000;
            var pingOptions = new PingOptions();
            var reply = ping.Send(ip, timeout, buffer, pingOptions);

            if (reply.Status == IPStatus.Success)
                return true;
            else
                return false;
        }
        #endregion
        /// <summary>
        /// Records a purchase in the encrypted local file. It decrypts the file to the scratch path
        /// and replaces line number index with buyStr plus "/1". For example, index 3 with "mybag2"
        /// gives "mybag2/1". The file is then encrypted back and the scratch copy deleted. The file
        /// must have more than index lines: 11 for index 10.
        /// </summary>
        protected void SetChache2(int index)
        {
            var documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string filename = "fire";
            var localPathd = System.IO.Path.Combine(documentsPath, filename);
            localPathTemp = System.IO.Path.Combine(documentsPath, "krgf734");

            CryptoStuff.Decryption("fire", localPathd, localPathTemp);

            var lines = File.ReadAllLines(localPathTemp);
            lines[index] = buyStr + "/" + 1;
            File.WriteAllLines(localPathTemp, lines);
            CryptoStuff.Encryption("fire", localPathTemp, localPathd);
            File.Delete(localPathTemp);


            // Adding to Dic3 is what makes UpdateBuyButtons grey out this product. It relies on
            // buyStr still holding the product that was just recorded.
            SplashScreen.Dic3.Add(buyStr);
        }

        /// <summary>
        /// Opens a new hub connection for each call and reports the purchased product's index
        /// against SplashScreen.tick; the deviceID parameter is not sent. As an async void method
        /// it cannot be awaited, so callers continue before the server call finishes.
        /// </summary>
        public async void SavetoValvalia(string deviceID, int code)
        {
            hub3 = new Microsoft.AspNet.SignalR.Client.HubConnection(SplashScreen.WebAddress);
            proxy3 = hub3.CreateHubProxy("AppHub");

            await hub3.Start();
            await proxy3.Invoke("savetoaiona", SplashScreen.tick, code);
        }
        /// <summary>
        /// Loads ten asset images into image1 to image10 in a fixed order. imageBG is not set here.
        /// This runs only in store mode.
        /// </summary>
        private void LoadImages()
        {
            Drawable D;
            D = Drawable.CreateFromStream(ApplicationContext.Assets.Open("aionaapp/buyAct.png"), null);
            image1.SetImageDrawable(D);

            D = Drawable.CreateFromStream(ApplicationContext.Assets.Open("aionaapp/valvalia_login.png"), null);
            image2.SetImageDrawable(D);

            D = Drawable.CreateFromStream(ApplicationContext.Assets.Open("aionaapp/DownloadValvalia.png"), null);
            image3.SetImageDrawable(D);

            D = Drawable.CreateFromStream(ApplicationContext.Assets.Open("aionaapp/diamond_gold.png"), null);
            image4.SetImageDrawable(D);

            D = Drawable.CreateFromStream(ApplicationContext.Assets.Open("aionaapp/nimruz_shibe_magfar.png"), null);
            image5.SetImageDrawable(D);

            D = Drawable.CreateFromStream(ApplicationContext.Assets.Open("aionaapp/pishnevis_be.png"), null);
            image6.SetImageDrawable(D);

            D = Drawable.CreateFromStream(ApplicationContext.Assets.Open("aionaapp/seke_tasadof.png"), null);
            image7.SetImageDrawable(D);

            D = Drawable.CreateFromStream(ApplicationContext.Assets.Open("aionaapp/AccessValvalia.png"), null);
            image8.SetImageDrawable(D);

            D = Drawable.CreateFromStream(ApplicationContext.Assets.Open("aionaapp/nimeshabi.png"), null);
            image9.SetImageDrawable(D);

            D = Drawable.CreateFromStream(ApplicationContext.Assets.Open("aionaapp/divarealo.png"), null);
            image10.SetImageDrawable(D);
        }

        /// <summary>
        /// Searches the billing service's list of owned products for a matching ProductId. It
        /// returns true at the first match and false when nothing matches, including when the list
        /// is empty. It needs _billingHelper to be set, which happens only after the billing
        /// connection completes.
        /// </summary>
        public Boolean CheckBuy(string buystr)
        {
            var items = _billingHelper.GetPurchases(ItemType.Product);
            for (int i = 0; i < items.Count; i++)
            {
                if (items.ElementAt(i).ProductId == buystr)
                {

                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// OnConnected is subscribed before Connect so the connected event cannot be missed.
        /// Connect returns before the connection is ready, and the helper becomes available only
        /// inside ConnectedBazaar.
        /// </summary>
        public void StartUpdate()
        {
            //Initiate Billing Connection
            _serviceConnection = new InAppBillingServiceConnection(this, "BILLING_PUBLIC_KEY_PLACEHOLDER");
            _serviceConnection.OnConnected += ConnectedBazaar;
            _serviceConnection.Connect();
        }
        /// <summary>
        /// Publishes the billing helper that CheckBuy, the buy handlers and OnActivityResult use.
        /// </summary>
        void ConnectedBazaar(object sender, EventArgs e)
        {
            _billingHelper = _serviceConnection.BillingHelper;
        }

        /// <summary>
        /// Only results with request code 1001 go to the billing helper. On an Ok result, the
        /// purchase named by buyStr is recorded locally and reported to the server with the same
        /// index the buy buttons use. For example, "mybag5" leads to SetChache2(6) and
        /// SavetoValvalia(tick, 6). A cancelled or failed result records nothing.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Android.App.Result resultVal, Intent data)
        {
            if (requestCode == 1001)
            {
                _billingHelper.HandleActivityResult(requestCode, resultVal, data);
                if (resultVal == Android.App.Result.Ok)
                {
                    Toast.MakeText(this, "با تشکر! خرید شما انجام شد", ToastLength.Short).Show();
                    // The gold check sits outside the else-chain below, but every id in that chain
                    // differs from "mygold". So for any buyStr at most one branch records the
                    // purchase.
                    if (buyStr == "mygold") { SetChache2(0); SavetoValvalia(SplashScreen.tick, 0); }
                    if (buyStr == "mybag1") { SetChache2(1); SavetoValvalia(SplashScreen.tick, 1); }
                    else
                    {
                        if (buyStr == "mybag1month") { SetChache2(2); SavetoValvalia(SplashScreen.tick, 2); }
                        else
                        {
                            if (buyStr == "mybag2") { SetChache2(3); SavetoValvalia(SplashScreen.tick, 3); }
                            else
                            {
                                if (buyStr == "mybag3") { SetChache2(4); SavetoValvalia(SplashScreen.tick, 4); }
                                else
                                {

                                    if (buyStr == "mybag4") { SetChache2(5); SavetoValvalia(SplashScreen.tick, 5); }
                                    else
                                    {
                                        if (buyStr == "mybag5") { SetChache2(6); SavetoValvalia(SplashScreen.tick, 6); }
                                        else
                                        {
                                            if (buyStr == "mybag6") { SetChache2(7); SavetoValvalia(SplashScreen.tick, 7); }
                                            else
                                            {
                                                if (buyStr == "mybag7") { SetChache2(8); SavetoValvalia(SplashScreen.tick, 8); }
                                                else
                                                {
                                                    if (buyStr == "mygame2") { SetChache2(9); SavetoValvalia(SplashScreen.tick, 9); }
                                                    else
                                                    {
                                                        if (buyStr == "mygame3") { SetChache2(10); SavetoValvalia(SplashScreen.tick, 10); }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }


                    // Runs after recording, so the product just bought is greyed out at once.
                    UpdateBuyButtons();
                }
            }
            // Every request code reaches the base implementation, whether or not it was handled
            // above.
            base.OnActivityResult(requestCode, resultVal, data);
        }
        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }

        protected override void OnDestroy()
        {
            #region *** OnDestroy ***
            // The service connection exists only when StartUpdate ran in store mode, so in code
            // mode this is skipped.
            if (_serviceConnection != null)
                _serviceConnection.Disconnected();

            base.OnDestroy();
            base.Dispose();
            #endregion
            #region *** Garbage collector ***
            System.GC.Collect();
            #endregion
        }

        /// <summary>
        /// Closes the popup from ShowPowerUpPopup; it assumes that popup has already been created.
        /// </summary>
        private void DismissPopup(object o, EventArgs e)
        {
            popupWindowHelp.Dismiss();
        }

    }
}
