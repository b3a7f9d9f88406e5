/*
 * Builds the list of finished games for the game page and shows a loading popup. GetJsonData
 * clears the list state and takes the first games from SplashScreen.Games, capped by
 * listOverCountShow. For each game with a recognised result code, it builds a row with the
 * opponent's icon and name, the outcome and both scores. Rows go into list7, which is already
 * bound to listOver through the adapter. The list view is then sized to fit all its rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;

namespace English_Course
{
    public partial class GamePage : Activity
    {
        private void GetJsonData()
        {
            listOverCount = 0;
            GamesOver = new List<Game>();
            List<StoryListClass> list7 = new List<StoryListClass>();
            StoryListAdapter7 sd7 = new StoryListAdapter7(this, list7, false);
            listOver.Adapter = sd7;

            // The cap applies when there are at least as many games as the display limit, and
            // btnMore is then shown. For example, a limit of 10 with 25 games scans 10 games.
            if (listOverCountShow <= SplashScreen.Games.Count)
            {
                listOverCountMax = listOverCountShow;
                btnMore.Visibility = ViewStates.Visible;
            }
            else
                listOverCountMax = SplashScreen.Games.Count;

            for (int i = 0; i < listOverCountMax; i++)
            {
                // The opponent is whichever device ID of the game is not the current user's. The
                // result is null if that device is not in OppUsers.
                UserDetail oppUser = SplashScreen.OppUsers.FirstOrDefault(a => a.DeviceID == (SplashScreen.CurrentUser.DeviceID == SplashScreen.Games.ElementAt(i).DeviceID1 ? SplashScreen.Games.ElementAt(i).DeviceID2 : SplashScreen.Games.ElementAt(i).DeviceID1));

                string yer;

                // yer is "S" when tick matches DeviceID1 and "X" otherwise. It is passed to the
                // points calculation and sets the score order at the end of the row.
                if (SplashScreen.tick == SplashScreen.Games.ElementAt(i).DeviceID1)
                    yer = "S";
                else
                    yer = "X";
                string[] uPower = cPoints.EventCalculatePoints(SplashScreen.Games.ElementAt(i).GameID, yer);

                string result;
                // A loss is Q02 with the user as DeviceID1, or Q01 with the user as DeviceID2. Q03
                // is a draw, and any other Q01 or Q02 is a win. Any other code skips the game, so
                // it gets no row and is not counted or added to GamesOver.
                if ((SplashScreen.Games.ElementAt(i).GameResult == "Q02" && SplashScreen.Games.ElementAt(i).DeviceID1 == SplashScreen.CurrentUser.DeviceID)
                    || (SplashScreen.Games.ElementAt(i).GameResult == "Q01" && SplashScreen.Games.ElementAt(i).DeviceID2 == SplashScreen.CurrentUser.DeviceID))
                    result = Languages.YouLost;
                else if (SplashScreen.Games.ElementAt(i).GameResult == "Q03")
                    result = Languages.Draw;
                else if (SplashScreen.Games.ElementAt(i).GameResult == "Q02" || SplashScreen.Games.ElementAt(i).GameResult == "Q01")
                    result = Languages.YouWon;
                else
                    continue;

                slclass3 = new StoryListClass();
                if (oppUser != null)
                    slclass3.Image = SetImaging(oppUser.UserIcon);
                // With no matching opponent, the image stays 0 and the title is just GameVs,
                // because a null name concatenates as empty.
                slclass3.Title = Languages.GameVs + oppUser?.UserName;
                slclass3.txtList1 = result;

                double tr = Convert.ToDouble(SplashScreen.Games.ElementAt(i).GameTime);

                // A GameTime of zero appends TimeIsOver to the result text.
                if (tr == 0)
                {
                    ts = System.TimeSpan.FromMinutes(tr);
                    slclass3.txtList1 += Languages.TimeIsOver;
                }

                // The user's own score is listed first: uPower[0] for "S", uPower[1] otherwise.
                if (yer == "S")
                    slclass3.txtList2 = Languages.You + uPower[0] + "/" + uPower[1] + Languages.Separator + oppUser?.UserName;
                else
                    slclass3.txtList2 = Languages.You + uPower[1] + "/" + uPower[0] + Languages.Separator + oppUser?.UserName;
                list7.Add(slclass3);

                // listOverCount and GamesOver stay aligned with the rows in list7.
                listOverCount++;
                GamesOver.Add(SplashScreen.Games.ElementAt(i));
            }

            setListViewHeightBasedOnChildren(listOver);
        }

        /// <summary>
        /// Maps a stored icon name to its drawable resource, returning 0 for any unknown name.
        /// </summary>
        public int SetImaging(string name)
        {
            int Image = 0;
            if (name == "Man")
                Image = Resource.Drawable.Man;
            else if (name == "Monkey1")
                Image = Resource.Drawable.Monkey1;
            else if (name == "Monkey2")
                Image = Resource.Drawable.Monkey2;
            else if (name == "Un")
                Image = Resource.Drawable.Un;
            else if (name == "Woman")
                Image = Resource.Drawable.Woman;
            else
                Image = 0;
            return Image;
        }
        /// <summary>
        /// Sums each row's unconstrained measured height plus the dividers between rows. For
        /// example, 3 rows of 80 with dividers of 2 give 244.
        /// </summary>
        public void setListViewHeightBasedOnChildren(ListView listView)
        {
            var adapter = listView.Adapter;
            if (adapter == null)
            {
                return;
            }

            int totalHeight = 0;
            for (int i = 0; i < adapter.Count; i++)
            {
                var listItem = adapter.GetView(i, null, listView);
                listItem.Measure(0, 0);
                totalHeight += listItem.MeasuredHeight;
            }

            listView.LayoutParameters.Height = totalHeight
                + (listView.DividerHeight * (adapter.Count - 1));
        }
        /// <summary>
        /// Stores the popup in popupLoading, full width and wrap height, so that outside touches do
        /// not dismiss it.
        /// </summary>
        private void ShowLoadingPopup()
        {
            LayoutInflater inflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
            View popupView = inflater.Inflate(Resource.Layout.Loading, null);
            popupLoading = new PopupWindow(popupView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupLoading.Focusable = true;
            popupLoading.OutsideTouchable = false;
            TextView txtLoading = popupView.FindViewById<TextView>(Resource.Id.textView1);
            // The custom font is applied only for this language code; the text is the same in both
            // branches.
            if (SplashScreen.Lang == "LANGUAGE_CODE")
            {
                txtLoading.Typeface = SplashScreen.font;
                txtLoading.Text = "Loading...";
            }
            else
                txtLoading.Text = "Loading...";
            popupLoading.ShowAtLocation(sv, GravityFlags.Center, 0, 0);
        }
    }
}
