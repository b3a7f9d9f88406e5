/*
 * Shows the messages kept in notes.dat as a list, last line of the file first, and tags unread
 * ones as new. It then rewrites the file with every line flagged as read and sets
 * SplashScreen.newNote to zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace English_Course
{
    [Activity(Label = "پیام ها", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public class Note : Activity
    {
        ListView list;
        List<StoryListClass> items;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.NoteDialog);
            list = FindViewById<ListView>(Resource.Id.liste);

            if (SplashScreen.Lang != "fa")
            {
                Title = "Messages";
            }

            // notes.dat: one note a line, "flag/english/persian"; flag "0" is a note not read yet
            string documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string localPath = System.IO.Path.Combine(documentsPath, "notes.dat");
            // ReadAllLines throws when the file does not exist, so the page cannot open without
            // it.
            string[] lines = File.ReadAllLines(localPath);

            items = new List<StoryListClass>();
            // Walking backwards puts the file's last line at the top of the list.
            for (int i = lines.Length - 1; i >= 0; i--)
            {
                // A line with fewer than two slashes makes parts[2] throw.
                string[] parts = lines[i].Split('/');
                StoryListClass item = new StoryListClass();
                item.Title = parts[1];
                item.txtList1 = parts[2];
                item.txtList2 = parts[0] == "0" ? (SplashScreen.Lang == "fa" ? "جدید" : "New") : "";
                items.Add(item);
                // For example, "0/Hello/سلام" becomes "1/Hello/سلام", so the next visit shows no
                // New tag. Only index i is rewritten, so the array keeps file order.
                lines[i] = "1/" + parts[1] + "/" + parts[2];
            }
            File.WriteAllLines(localPath, lines);
            SplashScreen.newNote = 0;

            list.Adapter = new StoryListAdapter2(this, items);
        }
    }
}
