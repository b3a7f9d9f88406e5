/*
 * Binds StoryListClass entries to rows showing a picture, a title and a news area. The Lang flag
 * given at construction picks lv_nolock_item_3 or its _eng variant when a row is inflated, while
 * the typeface depends on the static SplashScreen.Lang value.
 */
using System.Collections.Generic;

using Android.App;
using Android.Annotation;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace English_Course
{
	class StoryListAdapter3 : BaseAdapter<StoryListClass> 
	{
		Activity context;
		public List<StoryListClass> storyList;
		bool Lang;

		public StoryListAdapter3(Activity context, List<StoryListClass> storyList, bool lang) : base()
		{
			this.context = context;
			this.storyList = storyList;	
			this.Lang = lang;
		}

		#region implemented abstract members of BaseAdapter

		public override int Count {
			get { return this.storyList.Count; }
		}

		public override StoryListClass this[int position] {
			get { return this.storyList[position]; }
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			StoryListClass item = this.storyList[position];
			View view = convertView;
			// Only LinearLayout rows are recycled; null or other views cause a new inflation, so
			// the layout choice is made only here.
			if(view == null || !(view is LinearLayout))
			{
				if(Lang)
					view = this.context.LayoutInflater.Inflate(Resource.Layout.lv_nolock_item_3, parent, false);
				else
					view = this.context.LayoutInflater.Inflate(Resource.Layout.lv_nolock_item_3_eng, parent, false);
			}
			ImageView imageView = (ImageView)view.FindViewById(Resource.Id.item_image3);
			TextView textView = (TextView)view.FindViewById(Resource.Id.item_txt1);
			RelativeLayout newLayout = (RelativeLayout)view.FindViewById(Resource.Id.newLayout);
			TextView txtNews = (TextView)view.FindViewById(Resource.Id.txtnews);
			// With "Fa" the shared font goes to the title and news text; otherwise the layout's
			// typeface stays.
			if(SplashScreen.Lang == "Fa")
			{
				textView.Typeface = SplashScreen.font;
				txtNews.Typeface = SplashScreen.font;
			}
			imageView.SetImageDrawable(item.Image3);
			textView.SetText(item.Title, TextView.BufferType.Normal);
			// The news area's visibility and text are reset for each entry, so recycled rows carry
			// nothing over.
			newLayout.Visibility = item.visibilityNewLayout;
			txtNews.SetText(item.txtNews, TextView.BufferType.Normal);
			return view;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		#endregion
	}

}
