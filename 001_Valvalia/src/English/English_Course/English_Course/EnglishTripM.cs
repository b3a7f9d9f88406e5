using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using epXLqqrdwfCuUDsdRM;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace English_Course
{
	[Activity(Label = "انگلیسی در سفر", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = ScreenOrientation.Portrait)]
	public class EnglishTripM : Activity
	{
		private ToggleButton tglYou;

		private ToggleButton tglHim;

		private ToggleButton tglConv;

		private FrameLayout foot;

		private ListView listStory;

		private List<string> tripDB;

		private string[,] title;

		private string[][] TempDBList;

		private List<string> TempListSpeaking;

		private string codeID;

		private string localPath;

		private string documentsPath;

		private string strCode1;

		private string strCode2;

		private bool IsTTSsupport;

		private Speaker sp;

		private int ListCount;

		private List<StoryListClass> slist;

		private string ppp;

		private PopupWindow popupWindow;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(2130903102);
			tglYou = FindViewById<ToggleButton>(2131296678);
			tglHim = FindViewById<ToggleButton>(2131296677);
			tglConv = FindViewById<ToggleButton>(2131296676);
			foot = FindViewById<FrameLayout>(2131296465);
			RelativeLayout relativeLayout = FindViewById<RelativeLayout>(2131296291);
			listStory = FindViewById<ListView>(2131296292);
			codeID = (string)Intent.Extras.Get(eaaQZ80LfhWu6qLeJO.zb7dneYCbp(2536));
			string string_ = (string)Intent.Extras.Get(eaaQZ80LfhWu6qLeJO.zb7dneYCbp(8800));
			if (RemoveDigits(codeID) == eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31638))
			{
				foot.Visibility = ViewStates.Gone;
			}
			Title = string_;
			if (SplashScreen.Lang == eaaQZ80LfhWu6qLeJO.zb7dneYCbp(762))
			{
				tglYou.Typeface = SplashScreen.font;
				tglHim.Typeface = SplashScreen.font;
				tglConv.Typeface = SplashScreen.font;
			}
			documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + eaaQZ80LfhWu6qLeJO.zb7dneYCbp(1910) + codeID + eaaQZ80LfhWu6qLeJO.zb7dneYCbp(1910);
			string text = codeID + eaaQZ80LfhWu6qLeJO.zb7dneYCbp(1916);
			localPath = Path.Combine(documentsPath, text);
			RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(-1, -1);
			layoutParams.BottomMargin = 0;
			if (SplashScreen.Lang == eaaQZ80LfhWu6qLeJO.zb7dneYCbp(762))
			{
				Title = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31652);
				if (RemoveDigits(codeID) == eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31638))
				{
					Title = string_;
					foot.Visibility = ViewStates.Gone;
					listStory.LayoutParameters = layoutParams;
				}
			}
			else
			{
				Title = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31676);
				if (RemoveDigits(codeID) == eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31638))
				{
					Title = string_;
					foot.Visibility = ViewStates.Gone;
					listStory.LayoutParameters = layoutParams;
				}
			}
			if (SplashScreen.MyTheme == eaaQZ80LfhWu6qLeJO.zb7dneYCbp(576))
			{
				relativeLayout.SetBackgroundResource(2130837513);
			}
			else if (SplashScreen.MyTheme == eaaQZ80LfhWu6qLeJO.zb7dneYCbp(3878))
			{
				relativeLayout.SetBackgroundResource(2130837512);
			}
			InitialFunctions();
			try
			{
				sp = new Speaker();
			}
			catch
			{
				IsTTSsupport = false;
			}
			if (SplashScreen.Lang == eaaQZ80LfhWu6qLeJO.zb7dneYCbp(762))
			{
				tglYou.Text = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31652);
				tglYou.TextOff = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31652);
				tglYou.TextOn = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31652);
				tglYou.Checked = true;
				tglHim.Text = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31708);
				tglHim.TextOff = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31708);
				tglHim.TextOn = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31708);
				tglHim.Checked = false;
			}
			else
			{
				tglYou.Text = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31676);
				tglYou.TextOff = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31676);
				tglYou.TextOn = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31676);
				tglYou.Checked = true;
				tglHim.Text = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31744);
				tglHim.TextOff = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31744);
				tglHim.TextOn = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31744);
				tglHim.Checked = false;
			}
			listStory.ItemClick += OnListItemClicked;
			tglYou.Click += OnMeClick;
			tglHim.Click += OnHimClick;
			tglConv.Click += OnConvClick;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnListItemClicked(object sender, AdapterView.ItemClickEventArgs e)
		{
			for (int i = 0; i < TempListSpeaking.Count; i++)
			{
				if (i == e.Position)
				{
					if (IsTTSsupport)
					{
						sp.vEVhiwPapP(TempListSpeaking.ElementAt(i));
					}
					else
					{
						ShowPopup();
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitialFunctions()
		{
			ListCount = 0;
			using (StreamReader streamReader = new StreamReader(localPath))
			{
				string string_;
				while ((string_ = streamReader.ReadLine()) != null)
				{
					tripDB.Add(string_);
					ListCount++;
				}
			}
			if (RemoveDigits(codeID) == eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31638))
			{
				strCode1 = codeID;
			}
			else
			{
				strCode1 = codeID + eaaQZ80LfhWu6qLeJO.zb7dneYCbp(320);
				strCode2 = codeID + eaaQZ80LfhWu6qLeJO.zb7dneYCbp(332);
			}
			LoadTitles(strCode1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string RemoveDigits(string key)
		{
			return Regex.Replace(key, eaaQZ80LfhWu6qLeJO.zb7dneYCbp(19436), "");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadTitles(string code)
		{
			TempListSpeaking = new List<string>();
			slist = new List<StoryListClass>();
			for (int i = 0; i < tripDB.Count; i++)
			{
				TempDBList[0] = tripDB.ElementAt(i).Split('/');
				if (TempDBList[0][0] == code)
				{
					title[0, 0] = UppercaseFirst(TempDBList[0][1].ToString());
					title[0, 1] = TempDBList[0][2].ToString();
					AddList(title);
					TempListSpeaking.Add(title[0, 0]);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnDestroy()
		{
			base.OnDestroy();
			Dispose();
			GC.Collect();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddList(string[,] mytitle)
		{
			listStory.Adapter = new StoryListAdapter4(this, slist);
			if (mytitle[0, 0] != string.Empty)
			{
				StoryListClass storyListClass = new StoryListClass();
				storyListClass.Image3 = SetImaging(codeID);
				storyListClass.Title = mytitle[0, 0] + eaaQZ80LfhWu6qLeJO.zb7dneYCbp(1970);
				storyListClass.txtList1 = mytitle[0, 1];
				storyListClass.txtList2 = "";
				slist.Add(storyListClass);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Drawable SetImaging(string name)
		{
			documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			documentsPath = documentsPath + eaaQZ80LfhWu6qLeJO.zb7dneYCbp(1910) + name + eaaQZ80LfhWu6qLeJO.zb7dneYCbp(1910);
			string text = name.ToLower() + eaaQZ80LfhWu6qLeJO.zb7dneYCbp(12894);
			ppp = Path.Combine(documentsPath, text);
			return Drawable.CreateFromPath(ppp);
		}

		//设置首字母大写的
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string UppercaseFirst(string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return string.Empty;
			}
			char[] array = s.ToCharArray();
			array[0] = char.ToUpper(array[0]);
			return new string(array);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowPopup()
		{
			View contentView = ((LayoutInflater)GetSystemService(eaaQZ80LfhWu6qLeJO.zb7dneYCbp(254))).Inflate(2130903106, null);
			popupWindow = new PopupWindow(contentView, -1, -2, true);
			popupWindow.Focusable = true;
			popupWindow.SetBackgroundDrawable(new ColorDrawable());
			popupWindow.OutsideTouchable = true;
			popupWindow.AnimationStyle = 2131230724;
			Button button = (Button)contentView.FindViewById(2131296492);
			Button button2 = (Button)contentView.FindViewById(2131296493);
			TextView textView = (TextView)contentView.FindViewById(2131296261);
			ImageView imageView = (ImageView)contentView.FindViewById(2131296686);
			imageView.Visibility = ViewStates.Gone;
			if (SplashScreen.Lang != eaaQZ80LfhWu6qLeJO.zb7dneYCbp(762))
			{
				button.Text = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(7348);
				button2.Text = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31780);
				textView.Text = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31808);
			}
			else
			{
				button.Typeface = SplashScreen.font;
				button2.Typeface = SplashScreen.font;
				textView.Typeface = SplashScreen.font;
				button.Text = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(5222);
				button2.Text = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(32160);
				textView.Text = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(32186);
			}
			button.Click += OnCloseClick;
			button2.Click += OnReadMoreClick;
			textView.Clickable = true;
			textView.Click += OnLinkClick;
			popupWindow.ShowAtLocation(listStory, GravityFlags.Center, 0, 0);
		}

		//关闭复合按钮1
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMeClick(object sender, EventArgs e)
		{
			tglHim.Checked = false;
			tglConv.Checked = false;
			Title = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31652);
			LoadTitles(strCode1);
		}

		//关闭复合按钮2
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnHimClick(object sender, EventArgs e)
		{
			tglYou.Checked = false;
			tglConv.Checked = false;
			Title = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(31708);
			LoadTitles(strCode2);
		}

		//关闭复合按钮3
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnConvClick(object sender, EventArgs e)
		{
			tglYou.Checked = false;
			tglHim.Checked = false;
			Title = eaaQZ80LfhWu6qLeJO.zb7dneYCbp(32506);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCloseClick(object sender, EventArgs e)
		{
			popupWindow.Dismiss();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnReadMoreClick(object sender, EventArgs e)
		{
			try
			{
				Intent intent = new Intent();
				intent.SetAction(eaaQZ80LfhWu6qLeJO.zb7dneYCbp(22516));
				StartActivity(intent);
				popupWindow.Dismiss();
			}
			catch
			{
				Toast.MakeText(this, eaaQZ80LfhWu6qLeJO.zb7dneYCbp(28230), ToastLength.Short).Show();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLinkClick(object sender, EventArgs e)
		{
			Android.Net.Uri uri = Android.Net.Uri.Parse(eaaQZ80LfhWu6qLeJO.zb7dneYCbp(32530));
			Intent intent = new Intent(eaaQZ80LfhWu6qLeJO.zb7dneYCbp(5678), uri);
			StartActivity(intent);
		}
	}
}
