using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Graphics;
using Java.IO;
using Newtonsoft.Json;

namespace English_Course
{
    [Activity(Label = "GamePage", Theme = "@android:style/Theme.Light.NoTitleBar.Fullscreen", ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class GamePage : Activity

    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.GamePage);

            RadioButton radio1 = FindViewById<RadioButton>(Resource.Id.radio_image1);
            RadioButton radio2 = FindViewById<RadioButton>(Resource.Id.radio_image2);
            RadioButton radio3 = FindViewById<RadioButton>(Resource.Id.radio_image3);
            RadioButton radio4 = FindViewById<RadioButton>(Resource.Id.radio_image4);
            RadioButton radio5 = FindViewById<RadioButton>(Resource.Id.radio_image5);
            RadioButton radio6 = FindViewById<RadioButton>(Resource.Id.radio_image6);

            radio1.Click += delegate
            {
                radio1.Checked = true;
                radio2.Checked = false;
                radio3.Checked = false;
                radio4.Checked = false;
                radio5.Checked = false;
                radio6.Checked = false;
                HoldClicked = 1;
            };

            radio2.Click += delegate
            {
                radio1.Checked = false;
                radio2.Checked = true;
                radio3.Checked = false;
                radio4.Checked = false;
                radio5.Checked = false;
                radio6.Checked = false;
                HoldClicked = 2;
            };

            radio3.Click += delegate
            {
                radio1.Checked = false;
                radio2.Checked = false;
                radio3.Checked = true;
                radio4.Checked = false;
                radio5.Checked = false;
                radio6.Checked = false;
                HoldClicked = 3;
            };
        }
    }
}
