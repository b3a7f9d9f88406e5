/*
 * Builds and shows the game screen's pop-up windows: a new-game choice, a connection-problem
 * notice, a request accept/decline prompt, the player's profile card and a top-ten ranking list.
 * Each method inflates a layout, wraps it in a focusable full-width PopupWindow, wires its buttons
 * and shows it centred over `sv`. The windows are kept in fields, so a handler can dismiss or
 * re-show them later. Both the profile and ranking views come from one shared layout, with unused
 * controls hidden. Player data is read from `SplashScreen.CurrentUser`, and the custom font is
 * applied only when `SplashScreen.Lang` is "en-US".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Newtonsoft.Json;
using static Android.Views.View;
using static Newtonsoft.Json.JsonConvert;

namespace English_Course
{
    public partial class GamePage : Activity
    {
        /// <summary>
        /// Creates `popupNewGame` and shows it at once; the profile card's new-game button later
        /// re-shows this same window, so this method must have run before that button is pressed,
        /// or the field is still null.
        /// </summary>
        void LoadGameNewDialog()
        {
            var inflater = (LayoutInflater)GetSystemService(LayoutInflaterService);
            View view = inflater.Inflate(Resource.Layout.XNewGame_dialog, null);
            // Full width and content height; the final true makes the window focusable so it takes
            // key and touch input while open.
            popupNewGame = new PopupWindow(view, WindowManagerLayoutParams.MatchParent, WindowManagerLayoutParams.WrapContent, true);
            popupNewGame.Focusable = true;
            // An empty background drawable is set because older Android versions only let a
            // PopupWindow close on an outside touch when it has a background; together with
            // OutsideTouchable, tapping outside dismisses it.
            popupNewGame.SetBackgroundDrawable(new ColorDrawable());
            popupNewGame.OutsideTouchable = true;
            popupNewGame.AnimationStyle = Resource.Style.DialogAnimation;
            Button button1 = view.FindViewById<Button>(Resource.Id.button1);
            Button button2 = view.FindViewById<Button>(Resource.Id.button2);
            Button XButton = view.FindViewById<Button>(Resource.Id.XButton);
            TextView txtnew = view.FindViewById<TextView>(Resource.Id.txt1);
            TextView txtnew1 = view.FindViewById<TextView>(Resource.Id.txt2);
            // The custom typeface is applied only for the English locale; other locales keep the
            // layout's default font.
            if (SplashScreen.Lang == "en-US")
            {
                button1.Typeface = SplashScreen.font;
                button2.Typeface = SplashScreen.font;
                XButton.Typeface = SplashScreen.font;
                txtnew.Typeface = SplashScreen.font;
                txtnew1.Typeface = SplashScreen.font;
            }
            // Solo path: closes the pop-up, opens WordSelector for the current user with Type
            // "Self", then finishes this activity so Back does not return here.
            button1.Click += delegate
            {
                popupNewGame.Dismiss();
                Intent game = new Intent(this, typeof(WordSelector));
                game.PutExtra("UserName", SplashScreen.CurrentUser.UserName);
                game.PutExtra("Type", "Self");
                StartActivity(game);
                Finish();
            };
            // Closes the pop-up first, then hands the same sender and args to the game's option-A
            // handler.
            button2.Click +=(o,e) =>
             {
                 popupNewGame.Dismiss();
                 NewGameOptionA_Click(o, e);
             };
            XButton.Click += (o, e) =>
                 {
                     popupNewGame.Dismiss();
                 };
            popupNewGame.ShowAtLocation(sv, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// Shown when the connection fails: it reuses the request layout and offers only a solo
        /// game or a return, storing the window in `popupreqGame`.
        /// </summary>
        void LoadGameReqDialog()
        {
            var inflater = (LayoutInflater)GetSystemService(LayoutInflaterService);
            View view = inflater.Inflate(Resource.Layout.XReqDialog, null);
            popupreqGame = new PopupWindow(view, WindowManagerLayoutParams.MatchParent, WindowManagerLayoutParams.WrapContent, true);
            popupreqGame.Focusable = true;
            popupreqGame.SetBackgroundDrawable(new ColorDrawable());
            popupreqGame.OutsideTouchable = true;
            popupreqGame.AnimationStyle = Resource.Style.DialogAnimation;
            Button button1 = view.FindViewById<Button>(Resource.Id.button1);
            Button button2 = view.FindViewById<Button>(Resource.Id.button2);
            Button XButton = view.FindViewById<Button>(Resource.Id.XButton);
            TextView txt1 = view.FindViewById<TextView>(Resource.Id.txt1);
            TextView txt2 = view.FindViewById<TextView>(Resource.Id.txt2);
            // The close button is hidden, so only the two text buttons or an outside touch can
            // close this window.
            XButton.Visibility = ViewStates.Gone;
            if (SplashScreen.Lang == "en-US")
            {
                txt1.Typeface = SplashScreen.font;
                txt2.Typeface = SplashScreen.font;
                button1.Typeface = SplashScreen.font;
                button2.Typeface = SplashScreen.font;
                XButton.Typeface = SplashScreen.font;
            }
            // Only the second text line is used, and it is given fixed right-to-left text; the
            // button labels below are replaced the same way.
            txt1.Visibility = ViewStates.Gone;
            txt2.Text = "مشکل در برقراری ارتباط بین اینترنت";
            button1.Text = "تک نفره";
            button2.Text = "بازگشت";
            // Same solo-game launch as the new-game dialog: WordSelector with Type "Self", then
            // this activity finishes.
            button1.Click +=(o,e) =>
            {
                popupreqGame.Dismiss();
                Intent game = new Intent(this, typeof(WordSelector));
                game.PutExtra("UserName", SplashScreen.CurrentUser.UserName);
                game.PutExtra("Type", "Self");
                StartActivity(game);
                Finish();
            };
            // Return only closes the pop-up and leaves the player on this page.
            button2.Click += (o, e) =>
            {
                popupreqGame.Dismiss();
            };
            popupreqGame.ShowAtLocation(sv, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// Writes to the same `popupreqGame` field as the connection dialog, so whichever of the
        /// two ran last is the window that field refers to.
        /// </summary>
        void LoadGameAcceptDialog()
        {
            var inflater = (LayoutInflater)GetSystemService(LayoutInflaterService);
            View view = inflater.Inflate(Resource.Layout.XReqDialog, null);
            popupreqGame = new PopupWindow(view, WindowManagerLayoutParams.MatchParent, WindowManagerLayoutParams.WrapContent, true);
            popupreqGame.Focusable = true;
            popupreqGame.SetBackgroundDrawable(new ColorDrawable());
            popupreqGame.OutsideTouchable = true;
            popupreqGame.AnimationStyle = Resource.Style.DialogAnimation;
            Button button1 = view.FindViewById<Button>(Resource.Id.button1);
            Button button2 = view.FindViewById<Button>(Resource.Id.button2);
            Button XButton = view.FindViewById<Button>(Resource.Id.XButton);
            TextView txt1 = view.FindViewById<TextView>(Resource.Id.txt1);
            TextView txt2 = view.FindViewById<TextView>(Resource.Id.txt2);
            XButton.Visibility = ViewStates.Gone;
            txt1.Visibility = ViewStates.Gone;
            // Unlike the other dialogs, no custom typeface is applied here, in any locale.
            txt2.Text = "Do you want to accept this game request?";
            button1.Text = "Accept";
            button2.Text = "Decline";
            // Accept and decline are handled by named methods rather than inline lambdas; neither
            // handler here dismisses the window itself.
            button1.Click += AcceptRequest_Click;
            button2.Click += DeclineRequest_Click;
            popupreqGame.ShowAtLocation(sv, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// Fills the profile card from `SplashScreen.CurrentUser` and lets the player pick one of
        /// six icons through an IconChoice helper that holds the radio buttons and a back reference
        /// to this page.
        /// </summary>
        void LoadGameProfile()
        {
            var inflater = (LayoutInflater)GetSystemService(LayoutInflaterService);
            View view = inflater.Inflate(Resource.Layout.XGameStatus, null);
            var s = new IconChoice();
            s.Page = this;
            popupGameProfile = new PopupWindow(view, WindowManagerLayoutParams.MatchParent, WindowManagerLayoutParams.WrapContent, true);
            popupGameProfile.Focusable = true;
            popupGameProfile.SetBackgroundDrawable(new ColorDrawable());
            popupGameProfile.OutsideTouchable = true;
            popupGameProfile.AnimationStyle = Resource.Style.DialogAnimation;
            Button btRank = view.FindViewById<Button>(Resource.Id.btRank);
            Button btRanking = view.FindViewById<Button>(Resource.Id.btRanking);
            Button btNewGame = view.FindViewById<Button>(Resource.Id.btNewGame);
            Button btIcon = view.FindViewById<Button>(Resource.Id.btIcon);
            TextView txtNameStatus = view.FindViewById<TextView>(Resource.Id.txtNameStatus);
            TextView txtStatus = view.FindViewById<TextView>(Resource.Id.txtStatus);
            TextView txtpoint = view.FindViewById<TextView>(Resource.Id.txtpoint);
            TextView txtGamestatus = view.FindViewById<TextView>(Resource.Id.txtGamestatus);
            s.radio1 = view.FindViewById<RadioButton>(Resource.Id.radio1);
            s.radio2 = view.FindViewById<RadioButton>(Resource.Id.radio2);
            s.radio3 = view.FindViewById<RadioButton>(Resource.Id.radio3);
            s.radio4 = view.FindViewById<RadioButton>(Resource.Id.radio4);
            s.radio5 = view.FindViewById<RadioButton>(Resource.Id.radio5);
            s.radio6 = view.FindViewById<RadioButton>(Resource.Id.radio6);
            if(SplashScreen.Lang=="en-US")
            {
                btRanking.Typeface = SplashScreen.font;
                btRank.Typeface = SplashScreen.font;
                btNewGame.Typeface = SplashScreen.font;
                btIcon.Typeface = SplashScreen.font;
                txtNameStatus.Typeface = SplashScreen.font;
                txtStatus.Typeface = SplashScreen.font;
                txtpoint.Typeface = SplashScreen.font;
                txtGamestatus.Typeface = SplashScreen.font;
            }
            else
            {
                // In non-English locales this button gets a fixed label; in English it keeps the
                // layout's text.
                btRanking.Text = "معرفی بازی";
            }
            txtNameStatus.Text = SplashScreen.CurrentUser.UserName;
            // Both branches use the same rank prefix; only the point and win/draw/lose lines
            // differ between the English and other-locale forms.
            if (SplashScreen.Lang == "en-US")
            {
                txtStatus.Text = "رتبه در بازی: " + SplashScreen.CurrentUser.UserRank;
                txtpoint.Text = "point: " + SplashScreen.CurrentUser.UserPoints + " -- level: " + SplashScreen.CurrentUser.UserLevel;
                txtGamestatus.Text = "Game status: win " + SplashScreen.CurrentUser.GameWin + " -- " + "draw: " + SplashScreen.CurrentUser.GameDraw + " --" + "lose: " + SplashScreen.CurrentUser.GameLose;
            }
            else
            {
                txtStatus.Text = "رتبه در بازی: " + SplashScreen.CurrentUser.UserRank;
                txtpoint.Text = "امتیاز: "+SplashScreen.CurrentUser.UserPoints + " -- سطح: " + SplashScreen.CurrentUser.UserLevel;
                txtGamestatus.Text = "نتایج بازی : برد" + SplashScreen.CurrentUser.GameWin + " -- " + "مساوی" + SplashScreen.CurrentUser.GameDraw+" --" + "باخت"+SplashScreen.CurrentUser.GameLose;
            }
            // The stored icon string is parsed into `HoldClicked`. A non-numeric value makes
            // Convert.ToInt16 throw a FormatException, while null yields 0.
            HoldClicked = Convert.ToInt16(SplashScreen.CurrentUser.UserIcon);
            // Maps icon "0".."5" to radio1..radio6; for example "3" gives `HoldClicked` 3 and
            // checks radio4. Any other value checks no button, although `HoldClicked` is still
            // set.
            if (SplashScreen.CurrentUser.UserIcon == "0")
                s.radio1.Checked = true;
            else if(SplashScreen.CurrentUser.UserIcon == "1")
                s.radio2.Checked = true;
            else if (SplashScreen.CurrentUser.UserIcon == "2")
                s.radio3.Checked = true;
            else if (SplashScreen.CurrentUser.UserIcon == "3")
                s.radio4.Checked = true;
            else if (SplashScreen.CurrentUser.UserIcon == "4")
                s.radio5.Checked = true;
            else if (SplashScreen.CurrentUser.UserIcon == "5")
                s.radio6.Checked = true;
            // Click handlers are attached after the initial Checked state is set, so each handler
            // fires only on a real tap by the player.
            s.radio1.Click += s.Radio1_Click;
            s.radio2.Click += s.Radio2_Click;
            s.radio3.Click += s.Radio3_Click;
            s.radio4.Click += s.Radio4_Click;
            s.radio5.Click += s.Radio5_Click;
            s.radio6.Click += s.Radio6_Click;
            // The icon button goes to the page's profile handler, which applies the choice held by
            // the radio buttons.
            btIcon.Click += Profile_Click;
            // Opens the GameRanking activity for the current user and finishes this one.
            btRank.Click += (o, e) =>
            {
                popupGameProfile.Dismiss();
                Intent Rankgame = new Intent(this, typeof(GameRanking));
                Rankgame.PutExtra("UserName", SplashScreen.CurrentUser.UserName);
                StartActivity(Rankgame);
                Finish();
            };
            btRanking.Click += (o, e) =>
            {
                popupGameProfile.Dismiss();
            };
            // Swaps pop-ups: closes the profile card and re-shows the window built by
            // LoadGameNewDialog, without rebuilding it.
            btNewGame.Click += (o, e) =>
            {
                popupGameProfile.Dismiss();
                popupNewGame.ShowAtLocation(sv, GravityFlags.Center, 0, 0);
            };
            popupGameProfile.ShowAtLocation(sv, GravityFlags.Center, 0, 0);
        }


        /// <summary>
        /// Reuses the profile layout as a read-only top-ten table: it hides everything except the
        /// title, one text block and the dismiss button.
        /// </summary>
        void LoadGameRanking(List<UserDetail> list)
        {
            var inflater = (LayoutInflater)GetSystemService(LayoutInflaterService);
            View view = inflater.Inflate(Resource.Layout.XGameStatus, null);
            popupGameRanking = new PopupWindow(view, WindowManagerLayoutParams.MatchParent, WindowManagerLayoutParams.WrapContent, true);
            popupGameRanking.Focusable = true;
            popupGameRanking.SetBackgroundDrawable(new ColorDrawable());
            popupGameRanking.OutsideTouchable = true;
            popupGameRanking.AnimationStyle = Resource.Style.DialogAnimation;
            Button btRank = view.FindViewById<Button>(Resource.Id.btRank);
            Button btRanking = view.FindViewById<Button>(Resource.Id.btRanking);
            Button btNewGame = view.FindViewById<Button>(Resource.Id.btNewGame);
            Button btIcon = view.FindViewById<Button>(Resource.Id.btIcon);
            TextView txtNameStatus = view.FindViewById<TextView>(Resource.Id.txtNameStatus);
            TextView txtStatus = view.FindViewById<TextView>(Resource.Id.txtStatus);
            TextView txtpoint = view.FindViewById<TextView>(Resource.Id.txtpoint);
            TextView txtGamestatus = view.FindViewById<TextView>(Resource.Id.txtGamestatus);
            LinearLayout l1 = view.FindViewById<LinearLayout>(Resource.Id.linearLayout2);
            LinearLayout l2 = view.FindViewById<LinearLayout>(Resource.Id.linearLayout3);
            if (SplashScreen.Lang == "en-US")
            {
                btNewGame.Typeface = SplashScreen.font;
                btIcon.Typeface = SplashScreen.font;
                btRanking.Typeface = SplashScreen.font;
                btRank.Typeface = SplashScreen.font;
                txtNameStatus.Typeface = SplashScreen.font;
                txtStatus.Typeface = SplashScreen.font;
                txtGamestatus.Typeface = SplashScreen.font;
                txtpoint.Typeface = SplashScreen.font;
            }
            // Hiding these controls, including both inner layouts and the point and result lines,
            // leaves only the title, `txtStatus` and `btRanking` visible.
            btRank.Visibility = ViewStates.Gone;
            btNewGame.Visibility = ViewStates.Gone;
            btIcon.Visibility = ViewStates.Gone;
            l2.Visibility = ViewStates.Gone;
            l1.Visibility = ViewStates.Gone;
            txtpoint.Visibility = ViewStates.Gone;
            txtGamestatus.Visibility = ViewStates.Gone;
            txtStatus.Text = "";
            // Right-to-left direction, so each line reads from the right to match its text.
            txtStatus.TextDirection = Android.Views.TextDirection.Rtl;
            // Builds ten lines, reading entries 0 through 9. The list must hold at least ten
            // entries, or ElementAt throws ArgumentOutOfRangeException; a null list throws
            // ArgumentNullException. For example, i = 1 appends the prefix, "1-", the first
            // entry's UserName and its UserPoints, then a newline.
            for (int i = 1; i < 11; i++)
            {
                txtStatus.Text = txtStatus.Text + "نام: " + (i).ToString() + "-       " + (list.ElementAt(i - 1).UserName) + "      --    " + (list.ElementAt(i - 1).UserPoints)+"\n";
            }
            btRanking.Text = "معرفی بازی";
                txtNameStatus.Text = "رتبه های بازی";
            // Here this button only closes the ranking window; its label is overwritten with the
            // same fixed text the profile card uses.
            btRanking.Click += (o, e) =>
            {
                popupGameRanking.Dismiss();
            };
            popupGameRanking.ShowAtLocation(sv, GravityFlags.Center, 0, 0);
        }

        }
    }
