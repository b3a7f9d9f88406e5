/*
 * Binds StoryListClass entries to rows of the single lv_item_3 layout, filling one picture and
 * three texts from the entry at each position; the list view reads Count and then calls GetView
 * for each visible row.
 */
using System.Collections.Generic;

using Android.App;
using Android.Annotation;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace English_Course
{
	class StoryListAdapter2 : BaseAdapter<StoryListClass> 
	{
		Activity context;
		public List<StoryListClass> storyList;

		public StoryListAdapter2(Activity context, List<StoryListClass> storyList) : base()
		{
			this.context = context;
			this.storyList = storyList;			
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
			// A recycled row is reused only when it is a LinearLayout; otherwise, including null,
			// a new row is inflated without attaching it to the parent.
			if(view == null || !(view is LinearLayout))
			{
				view = this.context.LayoutInflater.Inflate(Resource.Layout.lv_item_3, parent, false);
			}
			ImageView imageView = (ImageView)view.FindViewById(Resource.Id.item_image3);
			TextView textView = (TextView)view.FindViewById(Resource.Id.item_txt1);
			TextView textView1 = (TextView)view.FindViewById(Resource.Id.item_txt2);
			TextView textView2 = (TextView)view.FindViewById(Resource.Id.item_txt3);
			imageView.SetImageDrawable(item.Image3);
			textView.SetText(item.Title, TextView.BufferType.Normal);
			textView1.SetText(item.txtList1, TextView.BufferType.Normal);
			textView2.SetText(item.txtList2, TextView.BufferType.Normal);
			return view;
		}

		/// <summary>
		/// Ids equal positions, so they are not stable if storyList changes.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}

		#endregion
	}

}
