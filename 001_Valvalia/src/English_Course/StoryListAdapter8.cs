/*
 * Two list adapters bind StoryListClass items to rows: StoryListAdapter8 uses a one-line title
 * layout, and StoryListAdapter7 uses a three-line layout with an extra lock icon. Both take the
 * night-theme layout when the constructor's lang flag is true and the day-theme layout otherwise.
 * Both reuse convertView only when it is a LinearLayout. They apply SplashScreen.font to the three
 * text views when SplashScreen.Lang equals LangFa. Row ids are the positions themselves.
 */
using System.Collections.Generic;
using Android.Widget;
using Android.App;
using Android.Graphics;
using Android.Views;

namespace English_Course
{
    class StoryListAdapter8 : BaseAdapter<StoryListClass>
    {
        Activity context;
        /// <summary>
        /// Count and the indexer read this list directly, so it has to stay non-null for the
        /// adapter to work.
        /// </summary>
        public List<StoryListClass> storyList;
        /// <summary>
        /// True selects the night-theme layout in GetView.
        /// </summary>
        bool Lang;

        public StoryListAdapter8(Activity activity, List<StoryListClass> items, bool lang)
        {
            context = activity;
            storyList = items;
            Lang = lang;
        }
        
        public override int Count => storyList.Count;
        
        public override StoryListClass this[int position] => storyList[position];

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            StoryListClass item = storyList[position];
            View view = convertView;

            // A recycled view is kept only if it is a LinearLayout; a null or any other view
            // causes a fresh inflate. Recycling therefore only happens when the inflated layout's
            // root is a LinearLayout.
            if (convertView == null || !(convertView is LinearLayout))
            {
                if (Lang)
                    view = context.LayoutInflater.Inflate(Resource.Layout.list_item_titleOneLine_nightTheme, parent, false);
                else
                    view = context.LayoutInflater.Inflate(Resource.Layout.list_item_titleOneLine_dayTheme, parent, false);
            }

            ImageView image = view.FindViewById(Resource.Id.logoimage) as ImageView;

            TextView title = view.FindViewById(Resource.Id.title) as TextView;
            TextView textA = view.FindViewById(Resource.Id.texta) as TextView;
            TextView textB = view.FindViewById(Resource.Id.textb) as TextView;
            if (SplashScreen.Lang == SplashScreen.LangFa)
            {
                title.Typeface = SplashScreen.font;
                textA.Typeface = SplashScreen.font;
                textB.Typeface = SplashScreen.font;
            }

            // These views come from FindViewById casts with no null check, so each id has to exist
            // in the inflated layout, or the call on the null view throws.
            image.SetImageResource(item.Image);
            title.SetText(item.Title, TextView.BufferType.Normal);
            textA.SetText(item.txtList1, TextView.BufferType.Normal);
            textB.SetText(item.txtList2, TextView.BufferType.Normal);

            return view;
        }

        /// <summary>
        /// The id is just the position, so it follows the item only as long as storyList is not
        /// reordered.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
    }

    class StoryListAdapter7 : BaseAdapter<StoryListClass>
    {
        Activity context;
        public List<StoryListClass> storyList;
        bool Lang;

        public StoryListAdapter7(Activity activity, List<StoryListClass> items, bool lang)
        {
            context = activity;
            storyList = items;
            Lang = lang;
        }

        public override int Count => storyList.Count;

        public override StoryListClass this[int position] => storyList[position];

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            StoryListClass item = storyList[position];
            View view = convertView;

            // Same reuse rule as StoryListAdapter8, applied to the three-line layouts.
            if (convertView == null || !(convertView is LinearLayout))
            {
                if (Lang)
                    view = context.LayoutInflater.Inflate(Resource.Layout.list_item_titleThreeLine_nightTheme, parent, false);
                else
                    view = context.LayoutInflater.Inflate(Resource.Layout.list_item_titleThreeLine_dayTheme, parent, false);
            }

            ImageView image = view.FindViewById(Resource.Id.logoimage) as ImageView;

            // The logo view carries the item's lock state in this adapter.
            ImageView lockView = view.FindViewById(Resource.Id.logo) as ImageView;

            TextView title = view.FindViewById(Resource.Id.title) as TextView;
            TextView textA = view.FindViewById(Resource.Id.texta) as TextView;
            TextView textB = view.FindViewById(Resource.Id.textb) as TextView;
            if (SplashScreen.Lang == SplashScreen.LangFa)
            {
                title.Typeface = SplashScreen.font;
                textA.Typeface = SplashScreen.font;
                textB.Typeface = SplashScreen.font;
            }

            image.SetImageResource(item.Image);
            title.SetText(item.Title, TextView.BufferType.Normal);
            textA.SetText(item.txtList1, TextView.BufferType.Normal);
            textB.SetText(item.txtList2, TextView.BufferType.Normal);

            // Visibility and image are set from the item on every binding, so a recycled row never
            // keeps an earlier row's lock state.
            lockView.Visibility = item.lockImageVisibility;
            lockView.SetImageResource(item.lockImage);

            return view;
        }

        public override long GetItemId(int position)
        {
            return position;
        }
    }
}
