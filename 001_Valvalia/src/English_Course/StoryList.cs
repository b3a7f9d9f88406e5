/*
 * Shows a list of story categories, chosen by the current language and theme, and opens the tapped
 * entry in another activity. On a tap, if any of the SplashScreen unlock values are present, every
 * row opens; otherwise only the first row does. The tapped level's entries are then dropped from
 * the shared SplashScreen.News list. The copy methods place bundled assets under the app data
 * folder and do nothing once the target file exists, and CopyMyBox1 and CopyDBMyStory also store
 * the target in localPath, which CountStoryLines reads.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace English_Course
{
    [Activity(Label = "لیست داستان ها", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class StoryList : Activity
    {
        /// <summary>
        /// Fills the ListView and supplies ListCount and the ListSub level names that the click
        /// handler indexes by position.
        /// </summary>
        private ClassLoadListView cllv;
        private ListView list;
        /// <summary>
        /// storyCounter is only ever added to, so repeated CountStoryLines calls add onto the
        /// earlier total.
        /// </summary>
        private int ListCount, storyCounter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (SplashScreen.MyTheme == "Blue") SetContentView(Resource.Layout.story);
            else SetContentView(Resource.Layout.storyDark);
            list = FindViewById<ListView>(Resource.Id.listStory);
            // Both branches pass the same arguments apart from the fourth, which is "Stories" for
            // Persian and "Stories Cat" otherwise.
            if (SplashScreen.Lang == "fa")
            {
                cllv = new ClassLoadListView(this, list, "story", "Stories", "", false, false);
            }
            else
            {
                cllv = new ClassLoadListView(this, list, "story", "Stories Cat", "", false, false);
            }
            ListCount = cllv.ListCount;
            if (SplashScreen.Lang != "fa")
            {
                // Sets the same text as the activity Label, and only for non-Persian languages.
                Title = "لیست داستان ها";
            }
            list.ItemClick += List_ItemClick;
        }

        private void List_ItemClick(object a, AdapterView.ItemClickEventArgs b)
        {
            // Only the pass where i equals the tapped position does anything, so each tap handles
            // exactly one row.
            for (int i = 0; i < ListCount; i++)
            {
                if (b.Position == i)
                {
                    if (SplashScreen.updateCount == "Added" || SplashScreen.updateCount == "DIC3" || SplashScreen.updateCount == "UNLOCK_CODE_3" || SplashScreen.Dic3.Contains("mygold") || SplashScreen.Dic3.Contains("mybag2"))
                    {
                        // Row 8 opens MyStoryList instead of a level and closes this list.
                        if (i == 8)
                        {
                            Intent i2 = new Intent(this, typeof(MyStoryList));
                            StartActivity(i2);
                            Finish();
                        }
                        else
                        {
                            Intent i3 = new Intent(this, typeof(StoryListSub));
                            // Passes the level name at the same index as the row, with Selection
                            // set to 0.
                            i3.PutExtra("level", cllv.ListSub.ElementAt(i));
                            i3.PutExtra("Selection", 0);
                            StartActivity(i3);
                        }
                    }
                    else if (i == 0)
                    {
                        Intent myi = new Intent(this, typeof(StoryListSub));
                        myi.PutExtra("level", cllv.ListSub.ElementAt(i));
                        myi.PutExtra("Selection", 0);
                        StartActivity(myi);
                    }
                    else
                    {
                        Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
                    }
                }
                // The loop runs only on the tapped row's pass, because the condition includes
                // b.Position == i.
                for (int r = 0; b.Position == i && r < SplashScreen.News.Count; r++)
                {
                    SplashScreen.TempDBNews[0] = SplashScreen.News.ElementAt(r).Split('/');
                    if (SplashScreen.TempDBNews[0][0] == cllv.ListSub.ElementAt(i))
                    {
                        SplashScreen.News.RemoveAt(r);
                        // Stepping back after RemoveAt rechecks the entry that shifted into slot
                        // r. For example, with News ["A/x","A/y","B/z"] and level "A", it removes
                        // both "A" entries and keeps "B/z".
                        r--;
                    }
                }
            }
        }

        public void CopyMyBox1()
        {
            string documentsPath, filename;
            documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            documentsPath += "/MyBox";
            filename = "MyStories/resiyar.fa.txt";
            // Creates the MyBox folder but not its MyStories subfolder, which the copy target path
            // includes.
            if (!Directory.Exists(documentsPath))
            {
                Directory.CreateDirectory(documentsPath);
            }
            localPath = System.IO.Path.Combine(documentsPath, filename);
            // The early return is needed because FileMode.CreateNew throws when the file already
            // exists. It also means an existing copy is never replaced.
            if (File.Exists(localPath))
            {
                return;
            }
            using (Stream asd = Application.Assets.Open("MyStories/resiyar.fa.txt"))
            using (FileStream outputStream = new FileStream(localPath, FileMode.CreateNew))
            {
                asd.CopyTo(outputStream);
            }
        }
        public void CopyMyBox2()
        {
            string filePath = "";
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            path += "/MyMusics";
            string filename = "x";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // Unlike the other two copy methods, this one keeps its target in a local, so it does
            // not change localPath.
            filePath = System.IO.Path.Combine(path, filename);
            if (File.Exists(filePath))
            {
                return;
            }
            using (Stream Input = Application.Assets.Open("x"))
            using (FileStream outputStream = new FileStream(filePath, FileMode.CreateNew))
            {
                Input.CopyTo(outputStream);
            }
        }
        public void CopyDBMyStory()
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string filename = "StoriesDatabase-1.0.db";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            localPath = System.IO.Path.Combine(path, filename);
            if (File.Exists(localPath))
            {
                return;
            }
            using (Stream input = Application.Assets.Open("StoriesDatabase-1.0.db"))
            using (FileStream outputStream = new FileStream(localPath, FileMode.CreateNew))
            {
                input.CopyTo(outputStream);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Dispose();
            GC.Collect();
        }

        private string localPath = "";

        private int CountStoryLines()
        {
            // Reads whichever path the last CopyMyBox1 or CopyDBMyStory call stored. If localPath
            // is still empty, the StreamReader constructor throws.
            using (StreamReader path = new StreamReader(localPath))
            {
                while (path.ReadLine() != null)
                {
                    storyCounter++;
                }
            }
            return storyCounter;
        }
    }
}
