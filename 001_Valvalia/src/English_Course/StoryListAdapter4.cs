/*
 * Shows a list of StoryListClass items in an Android list view, filling one row per item with two
 * images and three texts. Count and the indexer read storyList directly, so changes to that list
 * appear after the list view refreshes.
 */
using Android.Widget;
using System.Collections.Generic;

namespace English_Course
{
    internal class StoryListAdapter4 : BaseAdapter<StoryListClass>
    {
        Android.App.Activity context;
        public List<StoryListClass> storyList;

        public StoryListAdapter4(Android.App.Activity activity, List<StoryListClass> stories)
        {
            this.context = activity;
            this.storyList = stories;
        }

        public override int Count => storyList.Count;

        public override StoryListClass this[int position] => storyList[position];

        public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            StoryListClass storyListClass = storyList[position];
            Android.Views.View view;
            // A recycled view is reused only if it is a LinearLayout. Null or any other view makes
            // a new row, inflated without attaching to parent.
            if (convertView is LinearLayout)
            {
                view = convertView;
            }
            else
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.CustomListItemMydown3, parent, attachToRoot: false);
            }
            ImageView imageView = (ImageView)view.FindViewById(Resource.Id.iconStory4);
            ImageView imageView2 = (ImageView)view.FindViewById(Resource.Id.iconDownload4);
            TextView textView = (TextView)view.FindViewById(Resource.Id.titleText4);
            TextView textView2 = (TextView)view.FindViewById(Resource.Id.infoText4);
            TextView textView3 = (TextView)view.FindViewById(Resource.Id.descText4);
            // Only the info text gets the custom font, and only when the language is "fa".
            if (SplashScreen.Lang == "fa")
            {
                textView2.Typeface = SplashScreen.font;
            }
            imageView.SetImageDrawable(storyListClass.Image3);
            textView.SetText(storyListClass.Title, TextView.BufferType.Normal);
            textView2.SetText(storyListClass.txtList1, TextView.BufferType.Normal);
            textView3.SetText(storyListClass.txtList2, TextView.BufferType.Normal);
            // Visibility is set on every bind, so a recycled row never keeps the previous item's
            // icon state.
            imageView2.Visibility = storyListClass.DownloadImageVisibility;
            return view;
        }

        public override long GetItemId(int position)
        {
            // The position is the id, so an item's id changes if the list is reordered.
            return position;
        }
    }
}
