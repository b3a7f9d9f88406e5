/*
 * Shows a themed list of exercises for one course code and opens the matching lesson screen when
 * an entry is tapped. OnCreate reads the level, code and selection from the launching intent and
 * has ClassLoadListView fill the list. It then copies that helper's item count and labels, which
 * the click handler uses to route the tap. The level, code and selection are passed on to
 * whichever lesson starts, and back to CourseListSub on Back, so the caller's position survives
 * the round trip. Two popups, help and a speech-recognition error, each keep their window in a
 * field so their button handlers can dismiss it.
 */
using System.Linq;
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Speech;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace English_Course
{
	[Activity (Label = "تمرین ها", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@android:style/Theme.DeviceDefault.Light")]			
	public class CourseListLesson : Activity {
		string[,] title;
		string[][] dbl1;
		string codeID;
		
		/// <summary>
		/// Fills the list and supplies both the visible labels (ListSub) and their count, which the
		/// click handler reads back to decide which lesson to open.
		/// </summary>
		ClassLoadListView cllv;
		
		Android.Widget.ListView list;
		int ListCount;
		string level;
		private Android.Views.View actionBar;
		/// <summary>
		/// Passed in by the caller and forwarded unchanged to each lesson and back to
		/// CourseListSub.
		/// </summary>
		int Selection = 0;


		Android.Widget.PopupWindow popupWindowHelp;
		Android.Widget.PopupWindow popupWindow;
		
		protected override void OnCreate(Bundle bundle) 
		{
			base.OnCreate(bundle);
			
			// The theme stored on SplashScreen picks between two layouts. Both must contain a
			// ListView with the id list, since it is looked up right after.
			if (SplashScreen.MyTheme == StringTable.Get(576) )
			{
				SetContentView(Resource.Layout.LessonListRed);		
			}
			else
			{
				SetContentView(Resource.Layout.LessonList);		
			}

			list = FindViewById<Android.Widget.ListView>(Resource.Id.list);
			// The intent must carry extras. If they are missing, Intent.Extras is null and this
			// throws, and the (int) cast for Selection throws if that key is absent.
			level = (string)Intent.Extras.Get(StringTable.Get(2660));
			
			codeID = (string)Intent.Extras.Get(StringTable.Get(2536));
			Selection = (int)Intent.Extras.Get(StringTable.Get(2552));

			// The app language only changes which string-table entry is handed to
			// ClassLoadListView. The other arguments are identical.
			if (SplashScreen.Lang == StringTable.Get(762) )
			{
				cllv=new ClassLoadListView(this, list, codeID, StringTable.Get(36656), "", false, true);
			}
			else
			{
				cllv=new ClassLoadListView(this, list, codeID, StringTable.Get(35170), "", false, true);				
			}

			Title=cllv.LoadDBKey(codeID);
			
			// Copied once after the list is built. Rows added later would not be routed by the
			// click handler.
			ListCount = cllv.ListCount;

			actionBar = LayoutInflater.Inflate(Resource.Layout.actionBar, null);
            ActionBar.SetCustomView(actionBar, new ActionBar.LayoutParams(ActionBar.LayoutParams.WrapContent, ActionBar.LayoutParams.WrapContent, Android.Views.GravityFlags.CenterVertical | Android.Views.GravityFlags.Right));
            SetActionBarDisplayOptions(Android.App.ActionBarDisplayOptions.ShowCustom);
			actionBar.FindViewById<ImageButton>(Resource.Id.buttonHelpActionBar).Click +=delegate {
        		ShowPopupHelp();
			};

			list.ItemClick += delegate(object a, Android.Widget.AdapterView.ItemClickEventArgs b) {

				Intent intent2 = null;

				// The loop only acts on the index equal to the tapped position, so a position at
				// or beyond ListCount opens nothing.
				for (var i = 0 ; i < ListCount ; i++)
				{
					if (b.Position != i)
					{
						continue;
					}

					string item = cllv.ListSub.ElementAt (i);

					// Each lesson type is matched against three string-table entries, so a label
					// in any of its forms opens the same screen. The first matching branch wins.
					if (item == StringTable.Get(18390) || item == StringTable.Get(18410) || item == StringTable.Get(18430))
					{
						intent2 = new Intent(this, typeof(LessonGrammer));
					}
					else if (item == StringTable.Get(18826) || item == StringTable.Get(18840) || item == StringTable.Get(18854))
					{
						intent2 = new Intent(this, typeof(LessonVerb));
					}
					else if (item == StringTable.Get(18488) || item == StringTable.Get(18506) || item == StringTable.Get(18524))
					{
						intent2 = new Intent(this, typeof(LessonListen));
					}
					else if (item == StringTable.Get(19080) || item == StringTable.Get(19100) || item == StringTable.Get(19120))
					{
						intent2 = new Intent(this, typeof(LessonReading));
					}
					else if (item == StringTable.Get(18720) || item == StringTable.Get(18742) || item == StringTable.Get(18764))
					{
						// Speaking lessons need a recognizer. Without one, the error popup is
						// shown and the handler returns before any intent is built.
						if (!Android.Speech.SpeechRecognizer.IsRecognitionAvailable(this))
						{
							ShowErrorSpeach();
							return;
						}

						intent2 = new Intent(this, typeof(LessonSpeaking));
					}
					else if (item == StringTable.Get(18284) || item == StringTable.Get(18306) || item == StringTable.Get(18328))
					{
						intent2 = new Intent(this, typeof(LessonCharPron));
					}
					else if (item == StringTable.Get(18900) || item == StringTable.Get(18920) || item == StringTable.Get(18940))
					{
						intent2 = new Intent(this, typeof(LessonWriting));
					}
					else if (item == StringTable.Get(7956) || item == StringTable.Get(7974) || item == StringTable.Get(7992))
					{
						intent2 = new Intent(this, typeof(LessonPuzzle));
					}
					else if (item == StringTable.Get(12954) || item == StringTable.Get(19178) || item == StringTable.Get(19190))
					{
						intent2 = new Intent(this, typeof(LessonQAComplete));
					}
					else if (item == StringTable.Get(18578) || item == StringTable.Get(18600) || item == StringTable.Get(18622))
					{
						intent2 = new Intent(this, typeof(LessonPhrasing));
					}
					else if (item == StringTable.Get(18998) || item == StringTable.Get(19014) || item == StringTable.Get(19030))
					{
						intent2 = new Intent(this, typeof(LessonWrong));
					}

					// A label that matches none of the branches leaves intent2 null and the tap is
					// ignored.
					if (intent2 == null)
					{
						return;
					}

					intent2.PutExtra(StringTable.Get(12918), level);
					intent2.PutExtra(StringTable.Get(2660), codeID);
					intent2.PutExtra(StringTable.Get(12906), item);
					intent2.PutExtra(StringTable.Get(2552), Selection);
					StartActivity (intent2);
					// Closing this screen after starting the lesson means Back from the lesson
					// does not return here through the activity stack.
					Finish ();
				}
			};
			
			
		}
		
		/// <summary>
		/// Builds flags = current XOR options and applies them with options as the mask, so every
		/// bit in options is flipped. For example, if ShowCustom is off it turns on, and if it is
		/// already on it turns off.
		/// </summary>
		void SetActionBarDisplayOptions(Android.App.ActionBarDisplayOptions options)
		{
			var flags = ActionBar.DisplayOptions ^ options;
 			ActionBar.SetDisplayOptions(flags, options);
		}
		
		void ShowPopupHelp()
		{
			var popupView = ((LayoutInflater)GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.AlertDialogCustomYes,null);

			TextView viewPopCaption = (TextView)popupView.FindViewById(Resource.Id.alertTextDialog);

			TextView viewPopHelp = (TextView)popupView.FindViewById(Resource.Id.alertTextHelp);
				
			Button buttonConfirm = (Button)popupView.FindViewById(Resource.Id.buttonAlertDialogOk);
			

			// In the non-matching language all three texts are replaced. Otherwise only the help
			// text changes and the caption and button keep their layout text, with the shared font
			// applied.
			if (SplashScreen.Lang != StringTable.Get(762) )
			{
				viewPopCaption.Text = StringTable.Get(954);
				buttonConfirm.Text = StringTable.Get(966);
				viewPopHelp.Text = StringTable.Get(27238);
			}
			else
			{
				viewPopHelp.Text = StringTable.Get(36688);

				buttonConfirm.Typeface = SplashScreen.font;
				viewPopHelp.Typeface = SplashScreen.font;
				viewPopCaption.Typeface = SplashScreen.font;
			}

			popupWindowHelp = new PopupWindow (popupView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
			popupWindowHelp.Focusable=true;
			// An explicit background together with OutsideTouchable lets a touch outside the
			// window dismiss the popup.
			popupWindowHelp.SetBackgroundDrawable (new ColorDrawable ());
			popupWindowHelp.OutsideTouchable=true;
			popupWindowHelp.AnimationStyle=Resource.Style.PopupAnimation;
			

			// Each call creates a new window and overwrites popupWindowHelp, and this handler
			// dismisses whichever window the field holds.
			buttonConfirm.Click += ButtonOnClickClose;
			
			popupWindowHelp.ShowAtLocation (list, GravityFlags.Center, 0, 0);
		}


		private void ShowErrorSpeach()
		{
			var popupView = ((LayoutInflater)GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.AlertDialogCustom,null);

			Button buttonConfirm = (Button)popupView.FindViewById(Resource.Id.buttonAlertDialogYes);
			Button buttonCancel = (Button)popupView.FindViewById(Resource.Id.buttonAlertDialogNo);

			TextView viewPopCaption = (TextView)popupView.FindViewById(Resource.Id.alertTextDialog);

			ImageView view2 = (ImageView)popupView.FindViewById (Resource.Id.imageNotif);
			// The notification image from the shared dialog layout is hidden for this message.
			view2.Visibility = Android.Views.ViewStates.Gone;
			
			if (SplashScreen.Lang != StringTable.Get(762) )
			{
				buttonCancel.Text = StringTable.Get(2728);
				buttonConfirm.Text = StringTable.Get(31780);
				viewPopCaption.Text = StringTable.Get(37614);
			}
			else
			{				
				buttonCancel.Typeface = SplashScreen.font;
				buttonConfirm.Typeface = SplashScreen.font;
				viewPopCaption.Typeface = SplashScreen.font;

				buttonCancel.Text = StringTable.Get(37924);
				buttonConfirm.Text = StringTable.Get(32160);
				viewPopCaption.Text = StringTable.Get(37944);
			}

			popupWindow = new PopupWindow (popupView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
			popupWindow.Focusable=true;
			popupWindow.SetBackgroundDrawable (new ColorDrawable ());
			popupWindow.OutsideTouchable=true;
			popupWindow.AnimationStyle=Resource.Style.PopupAnimation;
			

			buttonCancel.Click += ButtonClose;
			buttonConfirm.Click += ButtonOnClickOpen;
			viewPopCaption.Clickable = true;
			// Tapping the caption text opens a view intent in addition to the two buttons.
			viewPopCaption.Click += TextOnClickLink;
			
			popupWindow.ShowAtLocation (list, GravityFlags.Center, 0, 0);
		}

		private void ButtonClose(object sender, EventArgs e)
		{
			popupWindow.Dismiss ();
		}

		private void ButtonOnClickClose(object sender, EventArgs e)
		{
			popupWindowHelp.Dismiss ();
		}

		private void ButtonOnClickOpen(object sender, EventArgs e)
		{
			// If no activity handles the action, StartActivity throws. The catch turns that into a
			// short toast instead of a crash.
			try
			{
				Intent intent = new Intent ();
				intent.SetAction (StringTable.Get(38230));
				StartActivity (intent);
			}
			catch
			{
				Toast.MakeText (this, StringTable.Get(28230), ToastLength.Short).Show ();
			}

			// Runs whether or not the activity started, so the error popup always closes.
			popupWindow.Dismiss ();
		}

		private void TextOnClickLink(object sender, EventArgs e)
		{
			var uri = Android.Net.Uri.Parse (StringTable.Get(32530));
			var intent = new Intent (StringTable.Get(5678), uri);
			StartActivity (intent);
		}
		
		static int arrayLength = 10;
		
		/// <summary>
		/// Reopens CourseListSub with the level and selection before base.OnBackPressed finishes
		/// this activity, so the parent list is rebuilt rather than resumed from the stack.
		/// </summary>
		public override void OnBackPressed ()
		{
			Intent intent = new Intent (this, typeof(CourseListSub));
			
			intent.PutExtra (StringTable.Get(2660), level);
			intent.PutExtra (StringTable.Get(2552), Selection);
			
			this.StartActivity (intent);
			
			base.OnBackPressed ();				
		}
		
		protected override void OnDestroy ()
		{
			// After the base teardown, the managed wrapper is disposed and a full garbage
			// collection is forced.
			base.OnDestroy ();
			
			base.Dispose ();
			System.GC.Collect ();
		}		
	}
}
