/*
 * Backs a list view with story rows, each row built from one StoryListClass entry in a list the
 * caller owns and can change. GetView reuses a recycled row when it is a LinearLayout and
 * otherwise inflates one of two row layouts, chosen by the flag passed to the constructor. It then
 * looks up the row's widgets and copies the entry's image, texts, icon resources, progress and
 * visibility values onto them. Positions double as item ids.
 */
using Android.App;
using Android.Media;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Util;
using Android.Graphics;
using Java.Lang;
using Android.Content;
using AndroidHUD;
using System.Collections.Generic;
using Android.Webkit;
using System;
using Android.Animation;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Graphics.Drawables;
using Android.Runtime;
using Plugin.InAppBilling;
using Android.Telephony;
using Android.Database;
using Android.Media.Session;
using Android.Support.V4.Media.Session;
using Android.Support.V4.App;
using static Android.Content.ClipData;
using Android.Database.Sqlite;
using Android.Speech.Tts;
using Android.Views.InputMethods;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Content.Res;
using Android.Service.Carrier;
using Refractored.Controls;
using System.Runtime.Serialization.Json;

namespace English_Course
{
    class StoryListAdapter5 : BaseAdapter<StoryListClass>
    {
        private Activity context;
        public List<StoryListClass> storyList;

        /// <summary>
        /// Set once in the constructor. True selects fragment_endWidget1 and false selects
        /// fragment_endWidget, so every row this adapter inflates uses the same layout.
        /// </summary>
        private bool Lang;

        public StoryListAdapter5(Activity a, List<StoryListClass> b,bool c)
        {
            context = a;
            storyList = b;
            Lang = c;
        }

        /// <summary>
        /// Reads the shared list directly rather than a copy, so items other code adds or removes
        /// show up once the list view refreshes.
        /// </summary>
        public override int Count
        {
            get { return storyList.Count; }
        }
        public override StoryListClass this[int a]
        {
            get { return storyList[a]; }
        }

        public override View GetView(int a, View b, ViewGroup e)
        {

            View c = b;


            StoryListClass d = storyList[a];

            // A recycled view is reused only when it is a LinearLayout. Anything else, including
            // null on first display, gets a freshly inflated row, so the FindViewById lookups
            // below run against a known layout.
            if (c == null || c is LinearLayout == false)
            {
                if (Lang== true)
                {
                    c = context.LayoutInflater.Inflate(Resource.Layout.fragment_endWidget1, e, false);
                }
                else
                {
                    c = context.LayoutInflater.Inflate(Resource.Layout.fragment_endWidget, e, false);
                }
            }

            ImageView story_image = c.FindViewById<ImageView>(Resource.Id.imageView1);
            TextView txtContNumber = c.FindViewById<TextView>(Resource.Id.textContNumber);
            TextView txtContTitle = c.FindViewById<TextView>(Resource.Id.textContTitle);
            TextView txtScore = c.FindViewById<TextView>(Resource.Id.txtScore);
            ProgressBar pBarCir = c.FindViewById<ProgressBar>(Resource.Id.playBar);
            ImageView LockImage = c.FindViewById<ImageView>(Resource.Id.imageView2);
            ImageView IdbtnDefaultSound = c.FindViewById<ImageView>(Resource.Id.IdbtnDefaultSound);
            ImageView Syllable = c.FindViewById<ImageView>(Resource.Id.imageView3);
            ImageView Check = c.FindViewById<ImageView>(Resource.Id.imageView4);
            ImageView NewItemImage = c.FindViewById<ImageView>(Resource.Id.imageView5);

            // The SplashScreen font is applied to the three text views only while
            // SplashScreen.Lang is null. Otherwise the layout's own typeface is left in place.
            if (SplashScreen.Lang == null)
            {
                txtContNumber.Typeface = SplashScreen.font;
                txtContTitle.Typeface = SplashScreen.font;
                txtScore.Typeface = SplashScreen.font;
            }

            // Every image, text and visibility is written on each call, whether or not the row is
            // new. A recycled row therefore shows the current entry's lock, download, difficulty,
            // success and new-item state rather than that of its previous item.
            story_image.SetImageDrawable(d.Image3);
            txtContNumber.SetText(d.Title, TextView.BufferType.Normal);
            txtContTitle.SetText(d.txtList1, TextView.BufferType.Normal);
            txtScore.SetText(d.txtList2, TextView.BufferType.Normal);
            txtScore.Visibility = d.visibilityTxt;
            LockImage.Visibility = d.lockImageVisibility;
            LockImage.SetImageResource(d.lockImage);
            IdbtnDefaultSound.Visibility = d.DownloadImageVisibility;
            IdbtnDefaultSound.SetImageResource(d.DownloadImage);
            Syllable.Visibility = d.DifficultyImageVisibility;
            Syllable.SetImageResource(d.DifficultyImage);
            Check.Visibility = d.SuccessImageVisibility;
            Check.SetImageResource(d.SuccessImage);
            // Progress is set directly, with no animation. Only the entry's visibilityBar decides
            // whether the bar shows at all.
            pBarCir.Progress = d.Prog;
            pBarCir.Visibility = d.visibilityBar;
            NewItemImage.Visibility = d.visibilityNewItem;

            return c;
        }


        /// <summary>
        /// The position serves as the id, so ids follow list order rather than identifying a
        /// particular story.
        /// </summary>
        public override long GetItemId(int a)
        {
            return a;
        }
    }
}
