/*
 * Binds StoryListClass entries to list rows that show a picture, three texts and several status
 * icons, with each icon's image and visibility taken from the entry. The list view reads Count and
 * then calls GetView for each visible position. GetView reuses a recycled row or inflates one of
 * two layouts picked by the Lang flag. It then fills every field from the entry, while the
 * typeface follows the static SplashScreen.Lang value instead.
 */
using System.Collections.Generic;

using Android.App;
using Android.Annotation;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace English_Course
{
	class StoryListAdapter : BaseAdapter<StoryListClass> 
	{
		Activity context;
		/// <summary>
		/// Public and read live by Count, the indexer and GetView, so changes to it appear the next
		/// time rows are bound.
		/// </summary>
		public List<StoryListClass> storyList;
		/// <summary>
		/// True selects lv_lock_item_3 and false its _eng variant; the flag is fixed for the
		/// adapter's life, so recycled rows always match it.
		/// </summary>
		bool Lang;

		public StoryListAdapter(Activity context, List<StoryListClass> storyList, bool lang) : base()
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
			// A recycled row is kept only when it is a LinearLayout; null or any other view gets a
			// freshly inflated row, and passing false leaves attaching to the list view.
			if(view == null || !(view is LinearLayout))
			{
				if(Lang)
					view = this.context.LayoutInflater.Inflate(Resource.Layout.lv_lock_item_3, parent, false);
				else
					view = this.context.LayoutInflater.Inflate(Resource.Layout.lv_lock_item_3_eng, parent, false);
			}
			ImageView imageView = (ImageView)view.FindViewById(Resource.Id.item_image3);
			TextView textView = (TextView)view.FindViewById(Resource.Id.item_txt1);
			TextView textView1 = (TextView)view.FindViewById(Resource.Id.item_txt2);
			TextView textView2 = (TextView)view.FindViewById(Resource.Id.item_txt3);
			ImageView imageView1 = (ImageView)view.FindViewById(Resource.Id.downloadImage);
			ImageView imageView2 = (ImageView)view.FindViewById(Resource.Id.speedImage);
			ImageView imageView3 = (ImageView)view.FindViewById(Resource.Id.levelImage);
			ImageView imageView4 = (ImageView)view.FindViewById(Resource.Id.lockImage);
			ImageView imageView5 = (ImageView)view.FindViewById(Resource.Id.completedImage);
			ImageView imageView6 = (ImageView)view.FindViewById(Resource.Id.numberCompleted);
			RelativeLayout newLayout = (RelativeLayout)view.FindViewById(Resource.Id.newLayout);
			TextView txtNews = (TextView)view.FindViewById(Resource.Id.txtnews);
			ImageView imageView7 = (ImageView)view.FindViewById(Resource.Id.new_item);
			// Only the "Fa" setting applies the shared font to the four text views; other values
			// keep the layout's typeface.
			if(SplashScreen.Lang == "Fa")
			{
				textView.Typeface = SplashScreen.font;
				textView1.Typeface = SplashScreen.font;
				textView2.Typeface = SplashScreen.font;
				txtNews.Typeface = SplashScreen.font;
			}
			// Every field is reassigned on each call, so a recycled row keeps no icon or text from
			// its previous entry.
			imageView.SetImageDrawable(item.Image3);
			textView.SetText(item.Title, TextView.BufferType.Normal);
			textView1.SetText(item.txtList1, TextView.BufferType.Normal);
			textView2.SetText(item.txtList2, TextView.BufferType.Normal);
			imageView1.Visibility = item.DownloadImageVisibility;
			imageView1.SetImageResource(item.DownloadImage);
			imageView2.Visibility = item.SpeedImageVisibility;
			imageView2.SetImageResource(item.SpeedImage);
			imageView3.Visibility = item.DifficultyImageVisibility;
			imageView3.SetImageResource(item.DifficultyImage);
			imageView4.Visibility = item.lockImageVisibility;
			imageView4.SetImageResource(item.lockImage);
			imageView5.Visibility = item.SuccessImageVisibility;
			imageView5.SetImageResource(item.SuccessImage);
			imageView6.Visibility = item.NumImageVisibility;
			imageView6.SetImageResource(item.NumImage);
			newLayout.Visibility = item.visibilityNewLayout;
			txtNews.SetText(item.txtNews, TextView.BufferType.Normal);
			imageView7.Visibility = item.visibilityNewItem;
			return view;
		}

		/// <summary>
		/// The position doubles as the id, so ids shift when entries are inserted or removed.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}

		#endregion
	}

}
