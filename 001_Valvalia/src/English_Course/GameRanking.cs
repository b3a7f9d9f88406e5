/*
 * Lists players and their points from a JSON ranking passed in the intent, marks the current
 * user's own row, and ends with the current user's rank and points. When the ranking extra is
 * absent, the list is empty and Back opens GamePage before closing.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Newtonsoft.Json;

namespace English_Course
{
    [Activity(Label = "GameRanking", Theme = "@android:style/Theme.Light.NoTitleBar.Fullscreen", ScreenOrientation = ScreenOrientation.Portrait)]
    public class GameRanking : Activity
    {
        TextView txtTitle;
        TextView txtRanking;
        bool isFromLobby;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.GameRanking);
            txtTitle = FindViewById<TextView>(Resource.Id.txtTitle);
            txtRanking = FindViewById<TextView>(Resource.Id.txtRanking);

            List<UserDetail> rank = new List<UserDetail>();
            var rankExtra = Intent.Extras.Get(SplashScreen.THERANK);
            // Whether the ranking extra exists decides both whether rows are shown and what Back
            // does.
            isFromLobby = rankExtra != null;
            if (isFromLobby)
            {
                // The text is parsed as a JSON array of UserDetail; a key absent from the JSON
                // leaves that property null.
                rank = JsonConvert.DeserializeObject<List<UserDetail>>(rankExtra.ToString());
            }

            txtTitle.Text = "Ranking";
            txtRanking.Text = "";
            for (int i = 0; i < rank.Count; i++)
            {
                // A row reads like "1- name -- 120"; the number is the list position plus one, not
                // UserRank.
                txtRanking.Text = txtRanking.Text + (i + 1).ToString() + "- " + rank[i].UserName + " -- " + rank[i].UserPoints;
                // Rows are matched to the current user by DeviceID, so every row with that device
                // ID gets the mark.
                if (rank[i].DeviceID == SplashScreen.CurrentUser.DeviceID)
                {
                    txtRanking.Text = txtRanking.Text + " (you)";
                }
                txtRanking.Text = txtRanking.Text + "\n";
            }
            // After a blank line, the current user's figures are added whether or not that user
            // appears in the list.
            txtRanking.Text = txtRanking.Text + "\n" + SplashScreen.CurrentUser.UserName + ": rank " + SplashScreen.CurrentUser.UserRank + " -- " + SplashScreen.CurrentUser.UserPoints;
        }

        public override void OnBackPressed()
        {
            if (!isFromLobby)
            {
                StartActivity(new Intent(this, typeof(GamePage)));
            }
            Finish();
        }
    }
}
