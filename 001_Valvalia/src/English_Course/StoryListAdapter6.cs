/*
 * Shows story rows, each bound from one StoryListClass entry, in the single ListContentStory11
 * layout with three texts, a score and a progress bar. For each row, GetView stores that row's
 * progress bar in a field. It then either sets the bar's value directly or has
 * SliderAnimationRating animate the stored bar from zero, depending on the entry's IsAnimate flag.
 * Because of this, SliderAnimationRating acts on whichever bar GetView found last.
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
    class StoryListAdapter6 : BaseAdapter<StoryListClass>
    {
        private Activity context;
        public List<StoryListClass> storyList;
        /// <summary>
        /// Holds the bar of the row most recently bound in GetView. SliderAnimationRating animates
        /// this field, so calling it outside GetView affects that last row.
        /// </summary>
        private ProgressBar pBarCir;
        /// <summary>
        /// Replaced from each entry on every GetView call, so its starting value of true is never
        /// what decides a row.
        /// </summary>
        private bool IsAnimate = true;

        public StoryListAdapter6(Activity a, List<StoryListClass> b)
        {
            context = a;
            storyList = b;
        }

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

            // Only a recycled LinearLayout is reused. Anything else is re-inflated so the widget
            // lookups match ListContentStory11.
            if (c == null || c is LinearLayout == false)
            {
                c = context.LayoutInflater.Inflate(Resource.Layout.ListContentStory11, e, false);
            }

            TextView txtContNumber = c.FindViewById<TextView>(Resource.Id.textContNumber);
            TextView txtContTitle = c.FindViewById<TextView>(Resource.Id.textContTitle);
            TextView txtList = c.FindViewById<TextView>(Resource.Id.txtScore);
            TextView txtScore = c.FindViewById<TextView>(Resource.Id.txtScore2);
            pBarCir = c.FindViewById<ProgressBar>(Resource.Id.playBar2);

            if (SplashScreen.Lang == null)
            {
                txtContTitle.Typeface = SplashScreen.font;
            }

            txtContNumber.SetText(d.Title, TextView.BufferType.Normal);
            txtContTitle.SetText(d.txtList1, TextView.BufferType.Normal);
            txtList.SetText(d.txtList2, TextView.BufferType.Normal);
            txtScore.SetText(d.txtScore, TextView.BufferType.Normal);
            // With IsAnimate true, every call for that entry restarts the bar from zero, including
            // when the row scrolls back into view. With it false, the value is set at once.
            IsAnimate = d.IsAnimate;
            if (IsAnimate)
                SliderAnimationRating(d.ProgressNumber);
            else
                pBarCir.Progress = d.ProgressNumber;

            // The bar's drawable comes from the entry's Image3 and is replaced after the progress
            // animation has started.
            pBarCir.ProgressDrawable = d.Image3;

            return c;
        }

        /// <summary>
        /// Animates the bar's "progress" property from 0 to the given value over 400 ms, slowing
        /// toward the end. For example, 75 climbs from 0 to 75 in 400 ms.
        /// </summary>
        public void SliderAnimationRating(int a)
        {
            var animatorProg = ObjectAnimator.OfInt(pBarCir, "progress", 0, a);
            animatorProg.SetDuration(400);
            animatorProg.SetInterpolator(new Android.Views.Animations.DecelerateInterpolator());
            animatorProg.Start();
        }


        /// <summary>
        /// Ids are positions, not story identities.
        /// </summary>
        public override long GetItemId(int a)
        {
            return a;
        }
    }
}
