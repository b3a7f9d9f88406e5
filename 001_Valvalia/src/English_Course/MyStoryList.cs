/*
 * Lists the stories the user wrote, read from MyStory.txt in app data, where each line holds an id
 * and a title separated by '/'. Before building the list, OnCreate loads the known-words file into
 * myBoxKnow, because each row shows how many distinct words of that story's file appear in it.
 * Tapping a row opens StoryPage with the id and title. A long press offers to delete both the line
 * and the story file, then rebuilds the list. The plus button opens AddStory and system back opens
 * StoryList, each finishing this activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Media;
using Android.InputMethodServices;
using Android.Graphics.Drawables;
using Java.Lang;
using Android.Net;
using Android.Systems;
using String = System.String;
using Android.Content.PM;
using Android.Runtime;
using Android.Text;
using Android.Views.InputMethods;
using Android.App.Admin;
using Microsoft.AspNet.SignalR.Client.Transports;

namespace English_Course
{
    [Activity(Label = "داستان های من", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class MyStoryList : Activity
    {
        ListView listStory;
        View actionBar;
        string[][] dbstory;
        string localPath, localPath1;
        PopupWindow popupWindow, popupWindowHelp;
        /// <summary>
        /// Holds one split line at a time and is reused by the click handler and by the list
        /// builder.
        /// </summary>
        string[][] TempDBList;
        /// <summary>
        /// Raw lines of MyStory.txt in file order, so index i matches list row i; delete and click
        /// depend on that match.
        /// </summary>
        public List<string> MyStoryLists = null;
        string StoryPath, documentsPath, Filename;
        /// <summary>
        /// Known words, one per line of myBoxKnow.txt, used as a case-sensitive lookup by
        /// UknownWord.
        /// </summary>
        List<string> myBoxKnow = new List<string>();
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The theme setting chooses which of the two list layouts is inflated.
            if (SplashScreen.MyTheme == "Dark_Theme1")
                SetContentView(Resource.Layout.StoryList);
            else
                SetContentView(Resource.Layout.StoryList1);

            if (SplashScreen.Lang != "fa")
                Title = "داستان های من";
            string folder = global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.ApplicationData);
            string filename = "MyStory.txt";
            // The story index file that DBinListView reads and DeleteLineMyStory rewrites.
            localPath = System.IO.Path.Combine(folder, filename);


            actionBar = (View)LayoutInflater.Inflate(Resource.Layout.CustomActionBar, null);
            ActionBar.SetCustomView(actionBar, new ActionBar.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, GravityFlags.Right | GravityFlags.CenterVertical));
            // Toggles ShowCustom so the inflated view replaces the default action bar content.
            ActionBarCustom(ActionBarDisplayOptions.ShowCustom);
            ImageButton back = (ImageButton)actionBar.FindViewById(Resource.Id.btn1);
            ImageButton addmystory = (ImageButton)actionBar.FindViewById(Resource.Id.btn2);
            addmystory.SetImageResource(Resource.Drawable.plus11);
            listStory = FindViewById<ListView>(Resource.Id.listView1);
            listStory.LongClickable = true;

            // Must run before DBinListView, or every row would count zero known words.
            LoadMyBox1();


            addmystory.Click += Addmystory_Click;
            back.Click += Back_Click;
            listStory.ItemClick += ListStory_ItemClick;
            listStory.ItemLongClick += ListStory_ItemLongClick;

            DBinListView();
        }
        private void ListStory_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            // The row position is passed on and captured by the delete handler as the line index.
            Popup(e.Position);
        }
        void Popup(int index)
        {
            View popupview = ((LayoutInflater)GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.PopHWDelete, null);

            popupWindow = new PopupWindow(popupview, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindow.Focusable = true;
            popupWindow.SetBackgroundDrawable(new ColorDrawable());
            popupWindow.OutsideTouchable = true;
            popupWindow.AnimationStyle = Resource.Style.PopupAnimation;

            Button strtone2 = (Button)popupview.FindViewById(Resource.Id.button1);
            Button strtone11 = (Button)popupview.FindViewById(Resource.Id.button2);
            TextView titlelist2 = (TextView)popupview.FindViewById(Resource.Id.textView1);

            if (SplashScreen.Lang == "fa")
            {
                titlelist2.Typeface = SplashScreen.font;
                strtone2.Typeface = SplashScreen.font;
                strtone11.Typeface = SplashScreen.font;
            }

            // The line is removed before the file, but DeleteFileMyStory still reads the old
            // MyStoryLists, so index refers to the same story until DBinListView reloads it.
            strtone2.Click += (s, E) =>
            {
                DeleteLineMyStory(index);
                DeleteFileMyStory(index);
                DBinListView();
                if (SplashScreen.Lang != "fa")
                    Toast.MakeText(this, "Word Deleted", ToastLength.Short).Show();
                else
                    Toast.MakeText(this, "کلمه پاک شد", ToastLength.Short).Show();
                popupWindow.Dismiss();
            };
            // The second button only closes the popup and changes nothing.
            strtone11.Click += (s, E) => { popupWindow.Dismiss(); };

            popupWindow.ShowAtLocation(listStory, GravityFlags.Center, 0, 0);
            
        }
        /// <summary>
        /// Removes by position; for lines A, B, C and word 1 the file becomes A, C. An index at or
        /// past the line count makes RemoveAt throw.
        /// </summary>
        public void DeleteLineMyStory(int word)
        {
            List<string> lines = System.IO.File.ReadAllLines(localPath).ToList();

            lines.RemoveAt(word);

            System.IO.File.WriteAllLines(localPath, lines.ToArray());
        }
        /// <summary>
        /// Uses the text before the first '/' as the file name, so the line "12/My trip" deletes
        /// Stories/12.txt. File.Delete does nothing when that file is absent.
        /// </summary>
        public void DeleteFileMyStory(int index)
        {
            string documentsPath = global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.ApplicationData);
            documentsPath += "/Stories/";
            String Filename = MyStoryLists.ElementAt(index).Split('/')[0] + ".txt";
            System.IO.File.Delete(System.IO.Path.Combine(documentsPath, Filename));
        }
        /// <summary>
        /// The action bar back button only shows a confirmation popup. Its OK button closes the
        /// popup and leaves the activity open.
        /// </summary>
        private void Back_Click(object sender, EventArgs e)
        {
            PopupHelpStoryList();

        }
        void PopupHelpStoryList()
        {
            View popupview = ((LayoutInflater)GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.PopHWStoryList, null);

            popupWindowHelp = new PopupWindow(popupview, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindowHelp.Focusable = true;
            popupWindowHelp.SetBackgroundDrawable(new ColorDrawable());
            popupWindowHelp.OutsideTouchable = true;
            popupWindowHelp.AnimationStyle = Resource.Style.PopupAnimation;

            Button strtone1 = (Button)popupview.FindViewById(Resource.Id.button5);
            TextView titlelist2 = (TextView)popupview.FindViewById(Resource.Id.textView2);
            TextView titlelist1 = (TextView)popupview.FindViewById(Resource.Id.textView1);

            if (SplashScreen.Lang == "fa")
            {
                strtone1.Typeface = SplashScreen.font;
                titlelist2.Typeface = SplashScreen.font;
                titlelist1.Typeface = SplashScreen.font;
            }
            else
            {
                titlelist1.Text = "Do you want to Back?";
                strtone1.Text = "OK";
            }

            // The explanatory text is set for both languages, while the title and button text are
            // only replaced for non-Persian.
            if (SplashScreen.Lang == "fa")
                titlelist2.Text = "می خواهید به صفحه قبل برگردید؟";
            else
                titlelist2.Text = "Do you want to go back to the previous page?";

            strtone1.Click += (s, E) => { popupWindowHelp.Dismiss(); };

            popupWindowHelp.ShowAtLocation(listStory, GravityFlags.Center, 0, 0);
            
        }
        /// <summary>
        /// XOR with the current options, masked by arr, flips just those flags. If ShowCustom is
        /// off it turns on, and if it is on it turns off.
        /// </summary>
        private void ActionBarCustom(ActionBarDisplayOptions arr)
        {
            ActionBarDisplayOptions b = ActionBar.DisplayOptions ^ arr;
            ActionBar.SetDisplayOptions(b, arr);
        }
        /// <summary>
        /// The loop picks the line whose index equals the tapped position, which is the same as
        /// indexing directly. Field [1] needs at least one '/' in the line.
        /// </summary>
        private void ListStory_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            TempDBList = new string[1][];
            for (int i = 0; i < MyStoryLists.Count; i++)
            {
                if (e.Position == i)
                {
                    TempDBList[0] = MyStoryLists.ElementAt(i).Split('/');
                }
            }
            Intent i2 = new Intent(this, typeof(StoryPage));
            // key2 carries the story id and key3 the title, read by StoryPage.
            i2.PutExtra("key2", TempDBList[0][0]);
            i2.PutExtra("key3", TempDBList[0][1]);
            this.StartActivity(i2);
            Finish();
        }

        /// <summary>
        /// Loads StoryImages/&lt;name&gt;.jpg from the app assets. A missing asset makes Open
        /// throw.
        /// </summary>
        public Android.Graphics.Drawables.Drawable SetImaging(String name)
        {
            System.IO.Stream ims = (Application.Assets.Open("StoryImages/" + name + ".jpg"));
            Android.Graphics.Drawables.Drawable d = Android.Graphics.Drawables.Drawable.CreateFromStream(ims, null);
            return d;
        }

        private void Addmystory_Click(object sender, EventArgs e)
        {
            AddingMystory();
        }

        void AddingMystory()
        {
            Intent i = new Intent(this, typeof(AddStory));
            // An empty "text" extra starts AddStory with no prefilled content.
            i.PutExtra("text", "");
            this.StartActivity(i);
            Finish();
        }

        /// <summary>
        /// Rebuilds MyStoryLists from scratch and replaces the adapter, so it serves both the first
        /// load and the refresh after a deletion.
        /// </summary>
        private void DBinListView()
        {
            MyStoryLists = new List<string>();
            StreamReader sr = new StreamReader(localPath);
            try
            {
                String line = null;

                while ((line = sr.ReadLine()) != null)
                {
                    MyStoryLists.Add(line);
                }


                StoryListClass i1;
                List<StoryListClass> source = new List<StoryListClass>();
                for (int index = 0; index < MyStoryLists.Count; index++)
                {
                    TempDBList = new string[1][];
                    TempDBList[0] = MyStoryLists.ElementAt(index).Split('/');

                    i1 = new StoryListClass();
                    i1.Title = TempDBList[0][1];
                    // The count comes from the story file named by the first field, not from the
                    // index line itself.
                    if (SplashScreen.Lang != "fa")
                        i1.txtList1 = "Number of Known Words: " + UknownWord(TempDBList[0][0]).ToString();
                    else
                        i1.txtList1 = "تعداد کلمات آشنا: " + UknownWord(TempDBList[0][0]).ToString();

                    i1.txtList2 = "";
                    i1.Image3 = SetImaging("file_trval2");
                    // Rows reuse the shared story-list layout, so its download, lock, speed and
                    // similar elements are hidden here.
                    i1.visibilityNewLayout = ViewStates.Gone;
                    i1.visibilityNewItem = ViewStates.Gone;
                    i1.SuccessImageVisibility = ViewStates.Invisible;
                    i1.NumImageVisibility = ViewStates.Gone;
                    i1.lockImageVisibility = ViewStates.Invisible;
                    i1.DownloadImageVisibility = ViewStates.Invisible;
                    i1.DifficultyImageVisibility = ViewStates.Invisible;
                    i1.SpeedImageVisibility = ViewStates.Invisible;

                    source.Add(i1);

                }
                // The adapter receives false for Persian and true for any other language.
                if (SplashScreen.Lang == "fa")
                    listStory.Adapter = new StoryListAdapter(this, source, false);
                else
                    listStory.Adapter = new StoryListAdapter(this, source, true);
            }
            finally
            {
                // Disposing in finally releases the file handle even if building a row throws.
                if (sr != null)
                {
                    sr.Dispose();
                }
            }
        }
        /// <summary>
        /// Splits the text on spaces, line breaks and the listed punctuation, lower-cases each
        /// token, removes duplicates and counts the tokens found in myBoxKnow. For "The cat. the
        /// dog" with known words "the" and "dog", the tokens are the, cat, dog and the result is 2.
        /// Returns 0 when the story file does not exist.
        /// </summary>
        public int UknownWord(string storyId)
        {
            string storyPath = System.IO.Path.Combine(global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.ApplicationData), "Stories", storyId + ".txt");
            if (!File.Exists(storyPath))
                return 0;
            string[] words = File.ReadAllText(storyPath).Split(new char[] { ' ', '\n', '\r', '.', ',', '!', '?', ';', ':', '"' }, StringSplitOptions.RemoveEmptyEntries);
            // Only the story words are lower-cased, so known words stored with capitals never
            // match.
            return words.Select(w => w.ToLower()).Distinct().Count(w => myBoxKnow.Contains(w));
        }
        /// <summary>
        /// Appends to myBoxKnow without clearing it, so each call adds the lines again. The
        /// StreamReader constructor throws if MyBox/myBoxKnow.txt does not exist.
        /// </summary>
        public void LoadMyBox1()
        {
            String documentsPath = global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.ApplicationData);
            documentsPath += "/MyBox/";
            String Filename = "myBoxKnow.txt";
            localPath1 = System.IO.Path.Combine(documentsPath, Filename);

            StreamReader sr = new StreamReader(localPath1);
            try
            {
                String line = null;
                while ((line = sr.ReadLine()) != null)
                {
                    myBoxKnow.Add(line);
                }

            }
            finally
            {
                if (sr != null)
                {
                    sr.Dispose();
                }
            }
        }
        public override void OnBackPressed()
        {
            // The base call finishes the activity. StoryList is then started explicitly so the
            // user lands on the main story list.
            base.OnBackPressed();
            Intent j = new Intent(this, typeof(StoryList));
            this.StartActivity(j);
            Finish();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The base object is disposed and a collection is forced once the activity is
            // destroyed.
            base.Dispose();
            GC.Collect();
        }
    }
}
