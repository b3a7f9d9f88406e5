/*
 * Lets the user add a story, either typed into a text box or read from a picked plain-text file.
 * The story is saved as an index line "Story_N/Title" appended to MyStory.txt in the app data
 * folder, and its body goes to Stories/Story_N.txt. OnCreate reads the last index line to work out
 * the next number N and keeps it in count, which both the index writer and the body writers use. A
 * picked file is loaded in OnActivityResult into mStream, which BtnAdd_Click uses only when the
 * text box is empty. After saving, the code opens MyStoryList and finishes this activity.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Net;
using Android.Content.PM;
using System.Text;

namespace English_Course
{
	[Activity (Label = "اضافه کردن داستان",Theme = "@android:style/Theme.DeviceDefault.Light",ScreenOrientation = ScreenOrientation.SensorPortrait)]			
	public class AddStory:Activity{

		Button btnAdd;
		Button btnChoose;
		Button btnEnterText;
		EditText txtTitle;
		EditText txtText;

		View actionBar;
		LinearLayout ln;
		ScrollView linBack;

		/// <summary>
		/// Only slot 0 is used: each line read overwrites it, so after the loop it holds the split
		/// of the file's last line.
		/// </summary>
		string [][] dbl1 = new string[500][];

		string mytt;
		string localPath;

		PopupWindow popupWindowHekp;

		/// <summary>
		/// Next story number, shared by AddToMyStory, copyTxt and copyTxtOK so the index line and
		/// the body file carry the same N.
		/// </summary>
		int count = 0;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.AddStory);

			// Inflate the Layout
			actionBar = LayoutInflater.Inflate(Resource.Layout.ActionbarView1, null);

			// show the ActionBar
			ActionBar.SetCustomView(actionBar, new ActionBar.LayoutParams(
				ViewGroup.LayoutParams.WrapContent	,// Width of Action Bar
				ViewGroup.LayoutParams.WrapContent,	// Height of Action Bar
				GravityFlags.Right|GravityFlags.Center
				)
			);
			setActionBar(ActionBarDisplayOptions.ShowCustom);

			actionBar.FindViewById<ImageButton>(Resource.Id.ibWallpaper1).Click += HelpButton_Click;



			btnAdd=FindViewById<Button>(Resource.Id.btn_send);
			btnChoose=FindViewById<Button>(Resource.Id.btnChoose);
			btnEnterText=FindViewById<Button>(Resource.Id.btnEnterText);
			txtTitle=FindViewById<EditText>(Resource.Id.txtTitle);
			txtText=FindViewById<EditText>(Resource.Id.txtText);
			linBack=FindViewById<ScrollView> (Resource.Id.linBack);
			ln=FindViewById<LinearLayout> (Resource.Id.ln);
			var title_view=FindViewById<TextView>(Resource.Id.lblTitle);
			var text_view=FindViewById<TextView>(Resource.Id.lblText);
			if (SplashScreen.MyTheme == "0") {
				linBack.SetBackgroundResource(Resource.Drawable.backmain);
			} else {
				linBack.SetBackgroundResource(Resource.Drawable.back);
			}

			if (SplashScreen.Lang == "en") {
				txtTitle.Text = "Title...";
			} else {
				txtTitle.Text = "عنوان... ";
			}

			if (SplashScreen.Lang != "en")
				Title = "اضافه کردن داستان";

			if (SplashScreen.Lang == "en") {
				btnChoose.Typeface=SplashScreen.font;
				btnAdd.Typeface=SplashScreen.font;
				btnEnterText.Typeface=SplashScreen.font;
				title_view.Typeface=SplashScreen.font;
				text_view.Typeface=SplashScreen.font;
			} else {
				btnChoose.Text = "انتخاب فایل";
				btnAdd.Text="اضافه کردن داستان";
				btnEnterText.Text="وارد نمودن متن";
			}


			// A non-empty "text" extra opens the text panel already filled with that text.
			mytt = (string)Intent.Extras.Get ("text");

			if (mytt != string.Empty) {

				ln.Visibility=(Android.Views.ViewStates.Visible);
				txtText.Text=mytt;
			}

			if (SplashScreen.Lang == "en") {
				btnChoose.Typeface=SplashScreen.font;
				btnAdd.Typeface=SplashScreen.font;
				btnEnterText.Typeface=SplashScreen.font;
				txtTitle.Typeface=SplashScreen.font;
				txtText.Typeface=SplashScreen.font;
			}



			string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			var rootPath =  path;
			string fileName = "MyStory.txt";

			// If the folder is missing, localPath stays null, the StreamReader below throws, and
			// the catch sets count to 1.
			if (Directory.Exists(rootPath))
				localPath = System.IO.Path.Combine(rootPath, fileName);

			try{
				using (StreamReader r = new StreamReader(localPath)) {
					var line = "";
					while((line=r.ReadLine())!=null){


						dbl1[0] = line.Split(new Char [] {'/'});


					}

				}

				var bll = dbl1[0][0];
				// For example, a last line "Story_7/My title" gives "Story_7"; the part after
				// "Story_" is "7", so count becomes 8. A missing or empty file, or a non-numeric
				// suffix, throws and leads to count 1.
				count=Convert.ToInt16(bll.Substring("Story_".Length))+1;
			}catch{
				
				count = 1;

			}
			// Replaces the placeholder title set earlier with a numbered default.
			if (SplashScreen.Lang == "en") {
				txtTitle.Text = "story_" + count.ToString();
			}
			else{
				txtTitle.Text = "آموزش_" + count.ToString();
			}


			btnAdd.Click += BtnAdd_Click;
			btnChoose.Click += BtnChoose_Click;
			btnEnterText.Click += BtnEnterText_Click;

		}
		void HelpButton_Click (object sender, EventArgs e)
		{
			ShowPopupHekp();
		}
		/// <summary>
		/// Toggles the given flag: XOR flips each bit from its current state, and passing the flag
		/// as the mask limits the change to those bits.
		/// </summary>
		private void setActionBar(ActionBarDisplayOptions and)
		{
			ActionBarDisplayOptions andNot = ActionBar.DisplayOptions ^ and;
			ActionBar.SetDisplayOptions (andNot, and);
		}
		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			base.Dispose();
			System.GC.Collect();
		}
		/// <summary>
		/// A new popup is built on every call; the field keeps it so ClosePopup_Click can dismiss
		/// it.
		/// </summary>
		void ShowPopupHekp()
		{


			LayoutInflater inflater1 = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
			var contentView = inflater1.Inflate (Resource.Layout.popmenu1, null);


			popupWindowHekp = new PopupWindow(contentView, ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.WrapContent, true);
			popupWindowHekp.SetBackgroundDrawable(new ColorDrawable());


			popupWindowHekp.Focusable = true;
			popupWindowHekp.OutsideTouchable = true;
			popupWindowHekp.AnimationStyle=Resource.Style.PopupAnimation1;

			var cl = (Button)contentView.FindViewById (Resource.Id.btnB);
			var gasht = (TextView)contentView.FindViewById (Resource.Id.txtA);
			var yt=(TextView)contentView.FindViewById (Resource.Id.txtChoose1);

			if (SplashScreen.Lang == "en") {
				cl.Typeface = SplashScreen.font;
				gasht.Typeface = SplashScreen.font;
				yt.Typeface = SplashScreen.font;
			} else {
				yt.Text = "راهنما";
				cl.Text = "بستن";
			}

			if (SplashScreen.Lang == "en") {
				gasht.Text = "Hint: In order to put a story including several paragraphs, too long in the file and add it, use the button \\ n equivalent instead of 'enter'";
			} else {
				gasht.Text = "راهنما: برای قراردادن یک متن داستان شامل چند پاراگراف در فایل بصورت خط یک در آمده و اضافه نمودن آن از نماد \\  n بجای کلید 'اینتر' استفاده نمایید";
			}

			cl.Click += ClosePopup_Click;


			popupWindowHekp.ShowAtLocation(ln, GravityFlags.Center, 0, 0);

		}
		/// <summary>
		/// The base call finishes this activity, and then the story list is opened in its place.
		/// </summary>
		public override void OnBackPressed ()
		{
			base.OnBackPressed();

			var a=new Intent(this,typeof(MyStoryList));
			StartActivity(a);
		}
		/// <summary>
		/// Appends, so the newest entry is the last line, which is the one OnCreate parses to pick
		/// the next number.
		/// </summary>
		public void AddToMyStory()
		{
			//line format  "Story_1/Title"


			using (StreamWriter outputFile = new StreamWriter(localPath, true))
			{
				outputFile.WriteLine("Story_"+count+"/"+txtTitle.Text);
			}




		}
		/// <summary>
		/// Opens the file in append mode with UTF-8, so if Story_N.txt already exists, the text is
		/// added to its end.
		/// </summary>
		public void copyTxtOK(string str)
		{
			var path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

			var filepath = "" + "Story_" + count + ".txt";

			path += "/Stories";

			if (!System.IO.Directory.Exists(path)) {
				System.IO.Directory.CreateDirectory(path);
			}

			using (StreamWriter outputFile = new StreamWriter(System.IO.Path.Combine(path, filepath), true, Encoding.UTF8)) {
				outputFile.Write(str);
			}

		}
		/// <summary>
		/// Writes the picked file's cleaned bytes from mStream to Stories/Story_N.txt and returns
		/// early if that file exists. FileMode.CreateNew also refuses to overwrite an existing
		/// file.
		/// </summary>
		public void copyTxt() 
		{


			string copyPath=null;

			var path = System.Environment.GetFolderPath (System.Environment.SpecialFolder.ApplicationData);

			var filepath=""+"Story_"+count+".txt";

			path += "/Stories";

			if (!System.IO.Directory.Exists(path)){
				System.IO.Directory.CreateDirectory(path);
			}

			copyPath = System.IO.Path.Combine (path, filepath);

			if (System.IO.File.Exists(copyPath)){
				return;
			}

			try {
				using (var to = new FileStream(copyPath, FileMode.CreateNew)) {
					mStream.CopyTo(to);
				}
			} finally {
				// The stream is disposed after copying, so a picked file's contents are written
				// only once.
				if (mStream != null)
					mStream.Dispose();

			}
		}
			
		String myText = "";
		Stream txtStream;
		MemoryStream mStream;
		/// <summary>
		/// Any OK result is handled, whatever its request code. The file is read whole as UTF-8,
		/// then cleaned the same way as typed text. For example, the text "Hi\nThere" (with quotes)
		/// becomes Hi, a real newline, and There: the literal \n turns into a line break, the
		/// quotes turn into spaces, and Trim removes those spaces.
		/// </summary>
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			if ((int)resultCode == (int)Result.Ok)
			{
				if (data != null)
				{
					Android.Net.Uri myUri = data.Data;
					try{


						txtStream = ContentResolver.OpenInputStream (myUri);
						using (StreamReader myStreamReader = new StreamReader(txtStream, Encoding.UTF8)) {
							myText = myStreamReader.ReadToEnd ();
						}

						byte [] b =Encoding.UTF8.GetBytes(myText);
						string mm=Encoding.UTF8.GetString(b);
						mm = mm.Replace(@"\n", "\n");
						mm=mm.Replace('"', ' ').Trim();
						b=Encoding.UTF8.GetBytes(mm);
						mStream=new MemoryStream(b);

					}catch{
						// On failure mStream keeps whatever it held before.
						Toast.MakeText (this, ""+"Error. Try Again!", ToastLength.Short).Show ();
					}

				}

			}
		}



		/// <summary>
		/// Checks run in order: a title is required, then either typed text or a picked file. Typed
		/// text wins when both are present.
		/// </summary>
		void BtnAdd_Click (object sender, EventArgs e)
		{
			if (txtTitle.Text ==string.Empty) {
				if (SplashScreen.Lang == "en") {
					Toast.MakeText (this, "No title entered!", ToastLength.Short).Show ();
				} else {
					Toast.MakeText (this, "هیچ عنوانی وارد ننموده اید!", ToastLength.Short).Show ();
				}
				return;
			} else if (txtText.Text == string.Empty&&mStream==null) {
				if (SplashScreen.Lang == "en") {
					Toast.MakeText (this, "No text entered!", ToastLength.Short).Show ();
				} else {
					Toast.MakeText (this, "هیچ متنی وارد ننموده اید!", ToastLength.Short).Show ();
				}
				return;
			} else if(txtText.Text != string.Empty) {
				AddToMyStory ();
				byte [] b =Encoding.UTF8.GetBytes(txtText.Text);
				string mm=Encoding.UTF8.GetString(b);
				// Turns literal backslash-n sequences into real line breaks, as the help popup
				// tells the user to write them.
				mm=mm.Replace(@"\n", "\n");
				mm=mm.Replace('"', ' ').Trim();
				copyTxtOK (mm);
				var a=new Intent(this,typeof(MyStoryList));
				StartActivity(a);



				Finish ();
				if (SplashScreen.Lang == "en") {
					Toast.MakeText (this, "Story added!", ToastLength.Short).Show ();
				} else {
					Toast.MakeText (this, "داستان اضافه شد!", ToastLength.Short).Show ();
				}
			} else if(mStream!=null){
				// The file path skips copyTxtOK and copies the already-cleaned bytes held in
				// mStream.
				AddToMyStory ();
				copyTxt ();
				var a=new Intent(this,typeof(MyStoryList));
				StartActivity(a);
				Finish ();
				if (SplashScreen.Lang == "en") {
					Toast.MakeText (this, "Story added!", ToastLength.Short).Show ();
				} else {
					Toast.MakeText (this, "داستان اضافه شد!", ToastLength.Short).Show ();
				}
			}


		}

		/// <summary>
		/// The chooser uses request code 0, and the result arrives in OnActivityResult.
		/// </summary>
		void BtnChoose_Click (object sender, EventArgs e)
		{
			Intent intent = new Intent ();
			intent.SetType ("text/plain");
			intent.SetAction (Intent.ActionPick);
			StartActivityForResult (Intent.CreateChooser (intent, "Select File for Lessons You Want Add ..."), 0);
		}

		/// <summary>
		/// Shows the typing panel and hides this button, so it can be pressed only once.
		/// </summary>
		void BtnEnterText_Click (object sender, EventArgs e)
		{
			btnEnterText.Visibility=(Android.Views.ViewStates.Gone);
			ln.Visibility=(Android.Views.ViewStates.Visible);
		}

		void ClosePopup_Click (object sender, EventArgs e)
		{
			popupWindowHekp.Dismiss ();
		}
	}
}
