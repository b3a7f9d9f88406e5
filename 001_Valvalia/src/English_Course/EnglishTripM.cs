/*
 * Shows a list of phrases for one course code passed in the intent extras. The phrases are read
 * from a slash-separated text file stored in the app data folder under that code. OnCreate builds
 * the file path and applies language and theme styling. InitialFunctions then loads every line
 * into tripDB, and LoadTitles fills the list with the lines whose first field matches strCode1.
 * The first two toggle buttons rebuild the list from tripDB with their own code. Tapping a row
 * speaks its phrase through Speaker, or opens a popup when Speaker could not be created.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

		/// <summary>
		/// Every line of the file in order, read once and reused by each LoadTitles call.
		/// </summary>
		private List<string> tripDB = new List<string>();

		/// <summary>
		/// One-row buffer reused for each matching line; AddList reads it before the next line
		/// overwrites it.
		/// </summary>
		private string[,] title = new string[1, 2];

		private string[][] TempDBList = new string[1][];

		/// <summary>
		/// Spoken phrases, added in the same loop as the list rows, so a row position picks its
		/// phrase.
		/// </summary>
		private List<string> TempListSpeaking;

		private string codeID;

		private string localPath;

		private string documentsPath;

		/// <summary>
		/// Codes compared with a line's first field; strCode2 stays unset for the special code
		/// handled in InitialFunctions.
		/// </summary>
		private string strCode1;

		private string strCode2;

		/// <summary>
		/// Set by whether the Speaker constructor threw.
		/// </summary>
		private bool IsTTSsupport;

		private Speaker sp;

		private int ListCount;

		private List<StoryListClass> slist;

		private string ppp;

		private PopupWindow popupWindow;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.MainListTrip);
			tglYou = FindViewById<ToggleButton>(Resource.Id.tglYou);
			tglHim = FindViewById<ToggleButton>(Resource.Id.tglHim);
			tglConv = FindViewById<ToggleButton>(Resource.Id.tglConv);
			foot = FindViewById<FrameLayout>(Resource.Id.footer);
			RelativeLayout relativeLayout = FindViewById<RelativeLayout>(Resource.Id.linroot);
			listStory = FindViewById<ListView>(Resource.Id.listStory);
			// The starting intent must carry extras; the code and the display title are read from
			// them by key.
			codeID = (string)Intent.Extras.Get(StringTable.Get(2536));
			string string_ = (string)Intent.Extras.Get(StringTable.Get(8800));
			// When the code, after RemoveDigits, equals this fixed value, the footer is hidden.
			if (RemoveDigits(codeID) == StringTable.Get(31638))
			{
				foot.Visibility = ViewStates.Gone;
			}
			Title = string_;
			if (SplashScreen.Lang == StringTable.Get(762))
			{
				tglYou.Typeface = SplashScreen.font;
				tglHim.Typeface = SplashScreen.font;
				tglConv.Typeface = SplashScreen.font;
			}
			// Folder is the app data folder plus the code as a subfolder, and the file name is the
			// code plus a suffix.
			documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + StringTable.Get(1910) + codeID + StringTable.Get(1910);
			string text = codeID + StringTable.Get(1916);
			localPath = System.IO.Path.Combine(documentsPath, text);
			// Match-parent size (-1, -1), given to the list when the footer is hidden so the list
			// fills the screen.
			RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(-1, -1);
			layoutParams.BottomMargin = 0;
			if (SplashScreen.Lang == StringTable.Get(762))
			{
				// In both language branches the title becomes a fixed string, except for the
				// special code, which keeps the title extra.
				Title = StringTable.Get(31652);
				if (RemoveDigits(codeID) == StringTable.Get(31638))
				{
					Title = string_;
					foot.Visibility = ViewStates.Gone;
					listStory.LayoutParameters = layoutParams;
				}
			}
			else
			{
				Title = StringTable.Get(31676);
				if (RemoveDigits(codeID) == StringTable.Get(31638))
				{
					Title = string_;
					foot.Visibility = ViewStates.Gone;
					listStory.LayoutParameters = layoutParams;
				}
			}
			if (SplashScreen.MyTheme == StringTable.Get(576))
			{
				relativeLayout.SetBackgroundResource(Resource.Drawable.background2);
			}
			else if (SplashScreen.MyTheme == StringTable.Get(3878))
			{
				relativeLayout.SetBackgroundResource(Resource.Drawable.background);
			}
			// Must run after localPath is set, because it reads that file.
			InitialFunctions();
			// A failing Speaker constructor is caught so the screen still opens; row taps then
			// show the popup instead.
			try
			{
				sp = new Speaker();
				IsTTSsupport = true;
			}
			catch
			{
				IsTTSsupport = false;
			}
			if (SplashScreen.Lang == StringTable.Get(762))
			{
				tglYou.Text = StringTable.Get(31652);
				tglYou.TextOff = StringTable.Get(31652);
				tglYou.TextOn = StringTable.Get(31652);
				// The first toggle starts checked, matching the strCode1 list that
				// InitialFunctions loads.
				tglYou.Checked = true;
				tglHim.Text = StringTable.Get(31708);
				tglHim.TextOff = StringTable.Get(31708);
				tglHim.TextOn = StringTable.Get(31708);
				tglHim.Checked = false;
			}
			else
			{
				tglYou.Text = StringTable.Get(31676);
				tglYou.TextOff = StringTable.Get(31676);
				tglYou.TextOn = StringTable.Get(31676);
				tglYou.Checked = true;
				tglHim.Text = StringTable.Get(31744);
				tglHim.TextOff = StringTable.Get(31744);
				tglHim.TextOn = StringTable.Get(31744);
				tglHim.Checked = false;
			}
			listStory.ItemClick += OnListItemClicked;
			tglYou.Click += OnMeClick;
			tglHim.Click += OnHimClick;
			tglConv.Click += OnConvClick;
		}

		private void OnListItemClicked(object sender, AdapterView.ItemClickEventArgs e)
		{
			// Only the entry whose index equals the tapped position is spoken.
			for (int i = 0; i < TempListSpeaking.Count; i++)
			{
				if (i == e.Position)
				{
					if (IsTTSsupport)
					{
						sp.Speak(TempListSpeaking.ElementAt(i));
					}
					else
					{
						ShowPopup();
					}
				}
			}
		}

		private void InitialFunctions()
		{
			ListCount = 0;
			// A missing file makes the StreamReader constructor throw, and nothing here catches
			// it.
			using (StreamReader streamReader = new StreamReader(localPath))
			{
				string string_;
				while ((string_ = streamReader.ReadLine()) != null)
				{
					tripDB.Add(string_);
					ListCount++;
				}
			}
			// For the special code the code itself is the only filter; otherwise two filters are
			// made by appending two different suffixes.
			if (RemoveDigits(codeID) == StringTable.Get(31638))
			{
				strCode1 = codeID;
			}
			else
			{
				strCode1 = codeID + StringTable.Get(320);
				strCode2 = codeID + StringTable.Get(332);
			}
			LoadTitles(strCode1);
		}

		public string RemoveDigits(string key)
		{
			// Removes every match of a pattern from StringTable; several branches compare the
			// result with a fixed code.
			return Regex.Replace(key, StringTable.Get(19436), "");
		}

		private void LoadTitles(string code)
		{
			// Fresh lists on each call, so switching toggles replaces the rows instead of
			// appending to them.
			TempListSpeaking = new List<string>();
			slist = new List<StoryListClass>();
			for (int i = 0; i < tripDB.Count; i++)
			{
				// A line "K/good morning/X" with code "K" gives the phrase "Good morning" and the
				// second text "X"; a matching line needs at least three fields.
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

		protected override void OnDestroy()
		{
			base.OnDestroy();
			Dispose();
			GC.Collect();
		}

		public void AddList(string[,] mytitle)
		{
			listStory.Adapter = new StoryListAdapter4(this, slist);
			// An empty phrase adds no row.
			if (mytitle[0, 0] != string.Empty)
			{
				StoryListClass storyListClass = new StoryListClass();
				storyListClass.Image3 = SetImaging(codeID);
				// The shown title is the phrase plus a fixed suffix.
				storyListClass.Title = mytitle[0, 0] + StringTable.Get(1970);
				storyListClass.txtList1 = mytitle[0, 1];
				storyListClass.txtList2 = "";
				slist.Add(storyListClass);
			}
		}

		public Drawable SetImaging(string name)
		{
			// Overwrites documentsPath; the image is the lower-cased name plus a suffix, in the
			// folder for that name.
			documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			documentsPath = documentsPath + StringTable.Get(1910) + name + StringTable.Get(1910);
			string text = name.ToLower() + StringTable.Get(12894);
			ppp = System.IO.Path.Combine(documentsPath, text);
			return Drawable.CreateFromPath(ppp);
		}

		//设置首字母大写的
		public string UppercaseFirst(string s)
		{
			// Null or empty gives an empty string; "hello" gives "Hello", and the rest is left
			// unchanged.
			if (string.IsNullOrEmpty(s))
			{
				return string.Empty;
			}
			char[] array = s.ToCharArray();
			array[0] = char.ToUpper(array[0]);
			return new string(array);
		}

		private void ShowPopup()
		{
			View contentView = ((LayoutInflater)GetSystemService(StringTable.Get(254))).Inflate(Resource.Layout.PercentDialog, null);
			// Width match parent (-1), height wrap content (-2), focusable; a new window is
			// inflated on each call.
			popupWindow = new PopupWindow(contentView, -1, -2, true);
			popupWindow.Focusable = true;
			// A background is set together with OutsideTouchable so taps outside the window can
			// close it.
			popupWindow.SetBackgroundDrawable(new ColorDrawable());
			popupWindow.OutsideTouchable = true;
			popupWindow.AnimationStyle = Resource.Style.MyAnimation;
			Button button = (Button)contentView.FindViewById(Resource.Id.btnFlash1);
			Button button2 = (Button)contentView.FindViewById(Resource.Id.btnFlash2);
			TextView textView = (TextView)contentView.FindViewById(Resource.Id.textView1);
			ImageView imageView = (ImageView)contentView.FindViewById(Resource.Id.imgResult);
			imageView.Visibility = ViewStates.Gone;
			// Button and message texts, and the font, depend on the app language.
			if (SplashScreen.Lang != StringTable.Get(762))
			{
				button.Text = StringTable.Get(7348);
				button2.Text = StringTable.Get(31780);
				textView.Text = StringTable.Get(31808);
			}
			else
			{
				button.Typeface = SplashScreen.font;
				button2.Typeface = SplashScreen.font;
				textView.Typeface = SplashScreen.font;
				button.Text = StringTable.Get(5222);
				button2.Text = StringTable.Get(32160);
				textView.Text = StringTable.Get(32186);
			}
			button.Click += OnCloseClick;
			button2.Click += OnReadMoreClick;
			textView.Clickable = true;
			textView.Click += OnLinkClick;
			popupWindow.ShowAtLocation(listStory, GravityFlags.Center, 0, 0);
		}

		//关闭复合按钮1
		private void OnMeClick(object sender, EventArgs e)
		{
			tglHim.Checked = false;
			tglConv.Checked = false;
			Title = StringTable.Get(31652);
			// Clears the other toggles and rebuilds the list from the first code.
			LoadTitles(strCode1);
		}

		//关闭复合按钮2
		private void OnHimClick(object sender, EventArgs e)
		{
			tglYou.Checked = false;
			tglConv.Checked = false;
			Title = StringTable.Get(31708);
			// Reached only through the footer, which is hidden for the special code, the case
			// where strCode2 stays unset.
			LoadTitles(strCode2);
		}

		//关闭复合按钮3
		private void OnConvClick(object sender, EventArgs e)
		{
			tglYou.Checked = false;
			tglHim.Checked = false;
			// Changes only the toggles and the title; the current rows are left as they are.
			Title = StringTable.Get(32506);
		}

		private void OnCloseClick(object sender, EventArgs e)
		{
			popupWindow.Dismiss();
		}

		private void OnReadMoreClick(object sender, EventArgs e)
		{
			try
			{
				Intent intent = new Intent();
				// If no activity handles this action, StartActivity throws; the toast is shown and
				// the popup stays open.
				intent.SetAction(StringTable.Get(22516));
				StartActivity(intent);
				popupWindow.Dismiss();
			}
			catch
			{
				Toast.MakeText(this, StringTable.Get(28230), ToastLength.Short).Show();
			}
		}

		private void OnLinkClick(object sender, EventArgs e)
		{
			// Opens a fixed URI from StringTable with a fixed intent action; this call is not
			// wrapped in a try.
			Android.Net.Uri uri = Android.Net.Uri.Parse(StringTable.Get(32530));
			Intent intent = new Intent(StringTable.Get(5678), uri);
			StartActivity(intent);
		}
	}
}
