/*
 * Runs the app's main menu: it lists lesson categories, opens the matching activity for each tap,
 * and can pull new content from a SignalR hub at startup. When SplashScreen.isupdate is set,
 * UpdateApp tests the network on a worker thread, then StartUpdateCheck and StartUpdateThread hop
 * through the UI thread to start ConnectToServer on another thread, and that opens up to three hub
 * connections. Hub callbacks lead on: NewVersion runs DownloadUpdates, then unzip,
 * SaveUpdateVersion, GetNewUpdates, FillList and RefreshList, while NewNote saves a note and
 * raises the badge count. State is shared through SplashScreen statics and the reused localPath
 * and localPathTemp fields. Each encrypted file is decrypted into temp.txt, read or edited,
 * encrypted back and the temp copy deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using System.Net.Mail;
using System.Net;

using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Media;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Provider;
using Android.Database;
using Android.Graphics.Drawables.Shapes;
using Android.Hardware.Camera2;
using Android.Service.Media;
using Android.Util;

using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;

using Microsoft.Win32.SafeHandles;
using Javax.Crypto;
using Javax.Crypto.Spec;

namespace English_Course
{
	[Activity(Label = "Valvalia", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]

	public partial class MainPage : Activity , MediaPlayer.IOnCompletionListener
	{
        private static int arrayLength = 10;
        public static bool IsActivated = false;
       
        private string[,] title = new string[4, arrayLength];

		View actionBar;

        WebClient webClient;

        LinearLayout L1;
        ClassLoadListView cllv;
		ListView list;
        int ListCount; 
        /// <summary>
        /// Single-slot scratch array: SaveNote and UpdateCache put the '/'-split fields of one line
        /// at a time into dbprofile[0].
        /// </summary>
        string[][] dbprofile = new string[1][];

		ImageButton actionButon, actionButon3;
        RelativeLayout NoteLayout;
        TextView txtNote;

        MediaPlayer player;
        /// <summary>
        /// Path of the plaintext temp.txt used during each decrypt, edit and encrypt cycle. Several
        /// methods use the same file name, so two such cycles must not run at the same time.
        /// </summary>
        string localPathTemp;

        bool isServerOK, isOnline;
        PopupWindow popupWindowHelp;

        /// <summary>
        /// One hub connection and proxy per server call, each with its own handlers; unzip disposes
        /// hub3 once an update has been extracted.
        /// </summary>
        public HubConnection hub3;
        public IHubProxy proxy3;
        public HubConnection hub4;
        public IHubProxy proxy4;
        public HubConnection hub5;
        public IHubProxy proxy5;

        private string[][] TempDBList1 = new string[1][];
        private string[][] TempDBList2 = new string[1][];
        string documentsPath;
        /// <summary>
        /// Reused by GetNewUpdates, DownloadUpdates, FillList and UpdateNews. unzip deletes
        /// whatever file this holds when it finishes, which is the downloaded zip only because
        /// DownloadUpdates sets it just before calling unzip.
        /// </summary>
        string localPath;
        bool doubleBackToExitPressedOnce;
        /// <summary>
        /// Collects '/'-separated service descriptions on each ServiceRunning call and is never
        /// cleared there.
        /// </summary>
        string runningServices;
        /// <summary>
        /// Version string received through NewVersion, which DownloadUpdates reads when it starts.
        /// </summary>
        string pendingVersion;

        /// <summary>
        /// Static, so it lasts for the whole process: once OnStart sets it, later OnStart calls
        /// start no second service unless ServiceRunning clears it.
        /// </summary>
        public static bool isServiceRunning;
        public static bool activityVisible;

        protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

            // The "dark" theme uses Main_Page and every other theme value uses Main_Page_4; both
            // layouts must contain the liste and MainLayout ids.
            if (SplashScreen.MyTheme == "dark")
            {
                SetContentView(Resource.Layout.Main_Page);
            }
            else
            {
                SetContentView(Resource.Layout.Main_Page_4);
            }

            list = FindViewById<ListView>(Resource.Id.liste);
            L1 = FindViewById<LinearLayout>(Resource.Id.MainLayout);

			// The custom action bar is inflated without a parent and placed at the right, centred
			// vertically; it holds the help button, the notes button and the note badge.
			actionBar = LayoutInflater.Inflate(Resource.Layout.Main_Page_Action, null);
			ActionBar.SetCustomView(actionBar,
				new ActionBar.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, Android.Views.GravityFlags.Right | Android.Views.GravityFlags.CenterVertical));
			SetActionBarDisplayOptions(ActionBarDisplayOptions.ShowCustom);

			actionButon = actionBar.FindViewById<ImageButton>(Resource.Id.ActionButton);
			actionButon3 = actionBar.FindViewById<ImageButton>(Resource.Id.ActionButton3);
            NoteLayout = actionBar.FindViewById<RelativeLayout>(Resource.Id.NoteLayO);
            txtNote = actionBar.FindViewById<TextView>(Resource.Id.txtNote);

            // Builds the lesson list into the ListView. ListCount is cached because list_ItemClick
            // loops only over that many rows.
            cllv = new ClassLoadListView(this, list, "Lessons", "", "", false, false);
            ListCount = cllv.ListCount;

            // The update check runs only when the splash screen asked for it; ConnectToServer
            // clears the flag afterwards.
            if (SplashScreen.isupdate)
            {
                UpdateApp();
            }

            Title = "Valvalia - Update Version - New Lessons and much more";

            // The language hint is shown only when updateCount is none of the three listed values
            // and Dic3 is empty.
            if ((SplashScreen.updateCount != "2586") && (SplashScreen.updateCount != "2598") && (SplashScreen.updateCount != "2610") && (SplashScreen.Dic3.Count == 0))
            {
                if (SplashScreen.Lang == "fa")
                {
                    Toast.MakeText(this, "Choose your favorite language. Set it to English please", ToastLength.Long).Show();
                }
                else
                {
                    Toast.MakeText(this, "Choose your favorite language from the menu. Set it to English please", ToastLength.Long).Show();
                }
            }

            // newNote counts the notes not yet read: zero hides the badge text, and any other
            // value shows the badge layout with the number.
            if (SplashScreen.newNote == 0)
            {
                txtNote.Visibility = ViewStates.Gone;
            }
            else
            {
                NoteLayout.Visibility = ViewStates.Visible;
                txtNote.Text = SplashScreen.newNote.ToString();
            }

            list.ItemClick += list_ItemClick;
            actionButon.Click += ActionButon_Click;
            actionButon3.Click += ActionButon3_Click;
        }

        /// <summary>
        /// Online means an active, connected network and also a true result from
        /// Settings.CheckInternetConnection2. The result is also kept in isOnline.
        /// </summary>
        private bool IsNetworkOnline()
        {
            NetworkInfo networkInfo = ((ConnectivityManager)GetSystemService(Context.ConnectivityService)).ActiveNetworkInfo;
            isOnline = networkInfo != null && networkInfo.IsConnected && Settings.CheckInternetConnection2();
            return isOnline;
        }

        /// <summary>
        /// The network test runs on a worker thread, and its result is checked on the UI thread.
        /// When online, the update chain starts on yet another thread. The try block covers only
        /// starting the first thread, not exceptions thrown inside it.
        /// </summary>
        public void UpdateApp()
        {
            bool isOn2 = false;
            try
            {
                new System.Threading.Thread(() =>
                {
                    isOn2 = IsNetworkOnline();
                    RunOnUiThread(() =>
                    {
                        if (isOn2)
                        {
                            new System.Threading.Thread(StartUpdateCheck).Start();
                        }
                    });
                }).Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the notes screen and hides the badge text. NoteLayout itself stays visible.
        /// </summary>
        private void ActionButon3_Click(object sender, EventArgs e)
        {
            Intent intentSet = new Intent(this, typeof(Note));
            StartActivity(intentSet);
            txtNote.Visibility = ViewStates.Gone;
        }

        private void ActionButon_Click(object sender, EventArgs e)
		{
			showHelp();
        }

        private void ActionButon2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// XOR flips exactly the bits in options, and passing options as the mask limits the change
        /// to those bits. If ShowCustom is off it turns on; if it is already on, this call turns it
        /// off.
        /// </summary>
        private void SetActionBarDisplayOptions(ActionBarDisplayOptions options)
		{
			ActionBarDisplayOptions actionBarDisplayOptions = ActionBar.DisplayOptions ^ options;
			ActionBar.SetDisplayOptions(actionBarDisplayOptions, options);
		}

        /// <summary>
        /// The loop runs the body only for the index equal to the tapped position, so a position at
        /// or past ListCount does nothing. The row's label picks the target: for example, a row
        /// labelled "Story" at position 2 opens StoryList and increments Clicks[2].
        /// </summary>
        private void list_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
            // Whether this tesseract folder exists decides between opening OCR and first
            // downloading that package.
            string sharedPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "/tesseract";
            // A label that matches no branch leaves is1 as this empty Intent, which is still
            // passed to StartActivity; any exception it raises lands in the catch below.
            Intent is1 = new Intent();

			for (int i = 0; i < ListCount; i++)
			{
				if (e.Position == i)
				{
                    try
                    {
                        if (cllv.ListSub.ElementAt(i) == "Course List")
                        {
                            is1 = new Intent(this, typeof(CourseList));
                        }
                        else if (cllv.ListSub.ElementAt(i) == "Story")
                        {
                            is1 = new Intent(this, typeof(StoryList));
                        }
                        else if (cllv.ListSub.ElementAt(i) == "Confirm Word")
                        {
                            is1 = new Intent(this, typeof(ConvList));
                        }
                        else if (cllv.ListSub.ElementAt(i) == "Connect")
                        {
                            is1 = new Intent(this, typeof(GameEnter));
                        }
                        else if (cllv.ListSub.ElementAt(i) == "Music List")
                        {
                            is1 = new Intent(this, typeof(MusicList));
                        }
                        else if (cllv.ListSub.ElementAt(i) == "Film List")
                        {
                            is1 = new Intent(this, typeof(FilmList));
                        }
                        else if (cllv.ListSub.ElementAt(i) == "Travel English")
                        {
                            is1 = new Intent(this, typeof(EnglishTrip));
                            is1.PutExtra("Selection", 0);
                        }
                        else if (cllv.ListSub.ElementAt(i) == "Card Writer")
                        {
                            is1 = new Intent(this, typeof(FlashCard));
                        }
                        else if (cllv.ListSub.ElementAt(i) == "Dictionary")
                        {
                            is1 = new Intent(this, typeof(Dictionary));
                        }
                        else if (cllv.ListSub.ElementAt(i) == "Quiz")
                        {
                            is1 = new Intent(this, typeof(BestDialogs));
                            is1.PutExtra("Selection", 0);
                        }
                        else if (cllv.ListSub.ElementAt(i) == "Word List")
                        {
                            // Without the tesseract folder, Download gets the package name, a "0"
                            // cost and the database key that LoadDBKey finds for this label.
                            if (Directory.Exists(sharedPath))
                            {
                                is1 = new Intent(this, typeof(OCR));
                            }
                            else
                            {
                                is1 = new Intent(this, typeof(Download));
                                is1.PutExtra("NameEng", "tesseract");
                                is1.PutExtra("dbCost", "0");
                                is1.PutExtra("Name", cllv.LoadDBKey(cllv.ListSub.ElementAt(i)));
                            }
                        }
                        else if (cllv.ListSub.ElementAt(i) == "Settings")
                        {
                            // Settings gets the current version and note count. This activity
                            // finishes right after starting it.
                            is1 = new Intent(this, typeof(Settings));
                            is1.PutExtra("Version", SplashScreen.version);
                            is1.PutExtra("noteCount", SplashScreen.noteCount);
                        }
                        else if (cllv.ListSub.ElementAt(i) == "Buy")
                        {
                            is1 = new Intent(this, typeof(Buy));
                        }
                        else
                        {
                            Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
                        }

                        // Removes every news entry whose first '/' field equals the tapped label.
                        // m-- undoes the index shift after RemoveAt: with ["Story/a","Story/b"],
                        // removing index 0 sets m to -1, and the loop's ++ brings it back to 0, so
                        // "Story/b" is checked too.
                        for (int m = 0; m < SplashScreen.News.Count; m++)
                        {
                            SplashScreen.TempDBNews[0] = SplashScreen.News.ElementAt(m).Split('/');
                            if (SplashScreen.TempDBNews[0][0] == cllv.ListSub.ElementAt(i)) SplashScreen.News.RemoveAt(m--);
                        }
                        // Counts taps by list position. UpdateCache saves indexes 0 to 12, and
                        // ConnectSendInfo sends the array.
                        SplashScreen.Clicks[i]++;

                        StartActivity(is1);

                        if (cllv.ListSub.ElementAt(i) == "Settings")
                        {
                            Finish();
                        }
                    }
                    catch
                    {
                        if (SplashScreen.Lang == "fa")
                        {
                            Toast.MakeText(this, "Activity was destroyed || Go to 'connect and update'", ToastLength.Short).Show();
                        }
                        else
                        {
                            Toast.MakeText(this, "Activity was destroyed || Go to Connect and update ", ToastLength.Short).Show();
                        }

                    }
                }
			}
        }

        /// <summary>
        /// Builds a new popup on each call. It is focusable and closes on outside touches. Persian
        /// keeps the layout's own texts and only applies the custom font; every other language sets
        /// an English title and button text.
        /// </summary>
        private void showHelp()
        {
            View view = ((LayoutInflater)GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.HelpPopup, null);
            popupWindowHelp = new PopupWindow(view, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindowHelp.Focusable = true;
            popupWindowHelp.SetBackgroundDrawable(new ColorDrawable());
            popupWindowHelp.OutsideTouchable = true;
            popupWindowHelp.AnimationStyle = Resource.Style.PopupAnimation;

            Button btnClose = view.FindViewById<Button>(Resource.Id.btnClose);
            TextView txtHelp = view.FindViewById<TextView>(Resource.Id.txtHelp);
            TextView txtTitle = view.FindViewById<TextView>(Resource.Id.txtTitle);

            if (SplashScreen.Lang == "fa")
            {
                btnClose.Typeface = SplashScreen.font;
                txtHelp.Typeface = SplashScreen.font;
                txtTitle.Typeface = SplashScreen.font;
            }
            else
            {
                txtTitle.Text = "Help";
                btnClose.Text = "Close";
            }

            txtHelp.Clickable = true;
            txtHelp.Click += TxtHelp_Click;

            // The help text depends on the same updateCount values as OnCreate, or on Dic3 holding
            // "2622"; otherwise it depends on the language and, for Persian, on isValvalia.
            if ((SplashScreen.updateCount == "2586") || (SplashScreen.updateCount == "2598") || (SplashScreen.updateCount == "2610") || SplashScreen.Dic3.Contains("2622"))
            {
                if (SplashScreen.Lang == "fa")
                {
                    txtHelp.Text = "Tap here to see the new lessons on our website";
                }
                else
                {
                    txtHelp.Text = "New lessons are available. Tap here to visit our website";
                }
            }
            else
            {
                if (SplashScreen.Lang == "fa")
                {
                    if (SplashScreen.isValvalia)
                    {
                        txtHelp.Text = "Tap here to get new lessons";
                    }
                    else
                    {
                        txtHelp.Text = "Tap here to visit our website";
                    }
                }
                else
                {
                    txtHelp.Text = "Tap here to update and get new lessons";
                }
            }

            btnClose.Click += BtnClose_Click;
            // The popup is anchored to the lesson list and centred on screen.
            popupWindowHelp.ShowAtLocation(list, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// Tapping the help text opens SplashScreen.WebAddress in whatever app handles a view
        /// intent for that URI.
        /// </summary>
        private void TxtHelp_Click(object sender, EventArgs e)
        {
            Android.Net.Uri uri = Android.Net.Uri.Parse(SplashScreen.WebAddress);
            Intent intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            popupWindowHelp.Dismiss();
        }

        /// <summary>
        /// Handlers are registered before Start so that server pushes are caught from the first
        /// message. A failed connection returns quietly. Being async void, this method returns to
        /// its caller at the first await, so callers can't catch its errors.
        /// </summary>
        public async void ConnectUpdateNote()
        {
            hub3 = new HubConnection(SplashScreen.WebAddress);
            proxy3 = hub3.CreateHubProxy("AppHub");
            proxy3.On<string>("NewVersion", OnNewVersion);
            proxy3.On<string, string>("NewNote", OnNewNote);

            try
            {
                await hub3.Start();
            }
            catch
            {
                return;
            }

            try
            {
                // With autoupdate "0" the installed version is reported; any other value reports
                // "0.0" in its place.
                if (SplashScreen.autoupdate == "0")
                {
                    await proxy3.Invoke("CheckUpdate", SplashScreen.version, SplashScreen.noteCount, "YOUR_APP_ID");
                }
                else
                {
                    await proxy3.Invoke("CheckUpdate", "0.0", SplashScreen.noteCount, "YOUR_APP_ID");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends the tick value and the whole Clicks array; the server's "Result" reply goes to
        /// OnSendInfoResult.
        /// </summary>
        public async void ConnectSendInfo()
        {
            hub4 = new HubConnection(SplashScreen.WebAddress);
            proxy4 = hub4.CreateHubProxy("AppHub");
            proxy4.On<string>("Result", OnSendInfoResult);

            try
            {
                await hub4.Start();
            }
            catch
            {
                return;
            }

            try
            {
                await proxy4.Invoke("SendInfo", SplashScreen.tick, SplashScreen.Clicks);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Registers this install with the hub; a "Saved" reply through OnAppUserResult clears the
        /// AppUser flag.
        /// </summary>
        public async void ConnectAppUser()
        {
            hub5 = new HubConnection(SplashScreen.WebAddress);
            proxy5 = hub5.CreateHubProxy("AppHub");
            proxy5.On<string>("Result", OnAppUserResult);

            try
            {
                await hub5.Start();
            }
            catch
            {
                return;
            }

            try
            {
                await proxy5.Invoke("AppUser", "YOUR_APP_ID");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces SplashScreen.News with the lines of News.txt, then reloads the project and key
        /// lists and rebuilds the menu on the UI thread. A missing News.txt makes the reader throw
        /// before FillList runs.
        /// </summary>
        public void GetNewUpdates()
        {
            SplashScreen.News = new List<string>();
            documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string filename = "News.txt";
            localPath = System.IO.Path.Combine(documentsPath, filename);

            using (StreamReader reader = new StreamReader(localPath))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    SplashScreen.News.Add(line);
                }
            }

            FillList();
            RunOnUiThread(RefreshList);
        }

        /// <summary>
        /// Works in the ApplicationData folder, unlike most methods here, which use Personal. It
        /// appends code, device and code type to the decrypted profile.dat, then sets the second
        /// and third lines of confirm.dat, so confirm.dat must already have at least three lines.
        /// </summary>
        protected void SaveConfirmation(string deviceID, string code, int codetype)
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string filename = "profile.dat";
            string profilePath = System.IO.Path.Combine(path, filename);
            localPathTemp = System.IO.Path.Combine(path, "temp.txt");
            CryptoStuff.Decryption("YOUR_FILE_PASSWORD", profilePath, localPathTemp);

            using (StreamWriter writer = new StreamWriter(localPathTemp, true))
            {
                writer.WriteLine("Code:" + code);
                writer.WriteLine("Device:" + deviceID);
                writer.WriteLine("CodeType:" + codetype);
            }

            CryptoStuff.Encryption("YOUR_FILE_PASSWORD", localPathTemp, profilePath);
            File.Delete(localPathTemp);

            // Two five-digit numbers from 10000 to 99999 are joined into a ten-digit device value:
            // 12345 and 67890 give "Device:1234567890".
            Random random = new Random();
            int first = random.Next(10000, 100000);
            int second = random.Next(10000, 100000);

            filename = "confirm.dat";
            string confirmPath = System.IO.Path.Combine(path, filename);
            localPathTemp = System.IO.Path.Combine(path, "temp.txt");
            CryptoStuff.Decryption("YOUR_FILE_PASSWORD", confirmPath, localPathTemp);

            string[] lines = File.ReadAllLines(localPathTemp);
            lines[1] = "ConfirmCode:" + code;
            lines[2] = "Device:" + first.ToString() + second.ToString();
            File.WriteAllLines(localPathTemp, lines);

            CryptoStuff.Encryption("YOUR_FILE_PASSWORD", localPathTemp, confirmPath);
            File.Delete(localPathTemp);
        }

        /// <summary>
        /// Replaces the fourth line of protect.dat with "Version/" plus the version, so the
        /// decrypted file needs at least four lines.
        /// </summary>
        protected void SaveUpdateVersion(string version)
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string filename = "protect.dat";
            string profilePath = System.IO.Path.Combine(path, filename);
            localPathTemp = System.IO.Path.Combine(path, "temp.txt");
            CryptoStuff.Decryption("fire", profilePath, localPathTemp);

            string[] lines = File.ReadAllLines(localPathTemp);
            lines[3] = "Version/" + version;
            File.WriteAllLines(localPathTemp, lines);

            CryptoStuff.Encryption("fire", localPathTemp, profilePath);
            File.Delete(localPathTemp);
        }

        /// <summary>
        /// Each note is stored as "0/english/persian", and a first field of "0" is what marks a
        /// line as counted. After appending, the whole file is counted again: two existing "0/"
        /// lines plus one "1/" line give a badge of 3. This updates views, so it must run on the UI
        /// thread.
        /// </summary>
        protected void SaveNote(string engNote, string faNote)
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string filename = "notes.dat";
            string notePath = System.IO.Path.Combine(path, filename);

            using (StreamWriter writer = new StreamWriter(notePath, true))
            {
                writer.WriteLine("0/" + engNote + "/" + faNote);
            }

            int count = 0;
            using (StreamReader reader = new StreamReader(notePath))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    dbprofile[0] = line.Split('/');
                    if (dbprofile[0][0] == "0")
                    {
                        count++;
                    }
                }
            }

            SplashScreen.newNote = count;
            txtNote.Visibility = ViewStates.Visible;
            txtNote.Text = count.ToString();
        }

        /// <summary>
        /// Extracts each zip entry below strDestFolderPath, creating directories as needed and
        /// copying file data in 2048-byte chunks until Read returns zero or less. Entries with an
        /// empty file name only create their directory. After the last entry it disposes hub3 and
        /// deletes the file at localPath.
        /// </summary>
        public void unzip(string strSourcePath, string strDestFolderPath)
        {
            using (Java.Util.Zip.ZipInputStream zipStream = new Java.Util.Zip.ZipInputStream(File.OpenRead(strSourcePath)))
            {
                Java.Util.Zip.ZipEntry entry;
                while ((entry = zipStream.NextEntry) != null)
                {
                    // The root is rebuilt with exactly one trailing separator, so "/files/" can't
                    // match as a prefix of "/files2/x". Entries such as "../x" that resolve
                    // outside the root are skipped.
                    var destRoot = System.IO.Path.GetFullPath(strDestFolderPath).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                    if (!System.IO.Path.GetFullPath(System.IO.Path.Combine(strDestFolderPath, entry.Name)).StartsWith(destRoot, StringComparison.Ordinal))
                    {
                        continue;
                    }
                    string directoryName = System.IO.Path.GetDirectoryName(entry.Name);
                    string fileName = System.IO.Path.GetFileName(entry.Name);
                    directoryName = System.IO.Path.Combine(strDestFolderPath, directoryName);
                    if (directoryName.Length > 0)
                    {
                        // CreateDirectory does nothing when the directory already exists, so
                        // repeated entries under one folder are fine.
                        Directory.CreateDirectory(directoryName);
                    }
                    if (fileName != string.Empty)
                    {
                        using (FileStream streamWriter = File.Create(System.IO.Path.Combine(strDestFolderPath, entry.Name)))
                        {
                            int size = 2048;
                            byte[] data = new byte[size];
                            while (true)
                            {
                                size = zipStream.Read(data, 0, data.Length);
                                if (size <= 0)
                                {
                                    break;
                                }
                                streamWriter.Write(data, 0, size);
                            }
                        }
                    }
                }
            }

            hub3.Dispose();
            File.Delete(localPath);
        }

        /// <summary>
        /// pendingVersion is copied first because a later NewVersion push can overwrite it during
        /// the download. Every download error, including cancellation, ends the method with nothing
        /// saved.
        /// </summary>
        private async void DownloadUpdates()
        {
            string newversion = pendingVersion;
            webClient = new WebClient();
            System.Uri url = new System.Uri(SplashScreen.WebAddress + "/Updates/update.zip");
            byte[] bytes = null;

            try
            {
                bytes = await webClient.DownloadDataTaskAsync(url);
            }
            catch (TaskCanceledException)
            {
                return;
            }
            catch (Exception)
            {
                return;
            }

            string updatePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string localFilename = "update.zip";
            localPath = System.IO.Path.Combine(updatePath, localFilename);

            // The zip is written to the Personal folder, and its contents are extracted there too,
            // on top of the existing files.
            FileStream fs = new FileStream(localPath, FileMode.OpenOrCreate);
            await fs.WriteAsync(bytes, 0, bytes.Length);
            fs.Close();

            unzip(localPath, updatePath);
            SaveUpdateVersion(newversion);
            // The new version is saved to protect.dat before SplashScreen.version is updated on
            // the UI thread.
            RunOnUiThread(() =>
            {
                SplashScreen.version = newversion;
            });
            GetNewUpdates();
        }

        /// <summary>
        /// Reads the decrypted ProjectList.sqlite and key.sqlite line by line into new SplashScreen
        /// lists, encrypts each file back and deletes the temp copy. Despite the extension, both
        /// are treated as plain text lines. localPath is left pointing at key.sqlite.
        /// </summary>
        public void FillList()
        {
            SplashScreen.DBProjectList = new List<string>();
            SplashScreen.DBKey = new List<string>();

            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string filename = "ProjectList.sqlite";
            localPath = System.IO.Path.Combine(path, filename);
            localPathTemp = System.IO.Path.Combine(path, "temp.txt");
            CryptoStuff.Decryption("fire", localPath, localPathTemp);

            using (StreamReader reader = new StreamReader(localPathTemp))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    SplashScreen.DBProjectList.Add(line);
                }
            }

            CryptoStuff.Encryption("fire", localPathTemp, localPath);
            File.Delete(localPathTemp);

            filename = "key.sqlite";
            localPath = System.IO.Path.Combine(path, filename);
            CryptoStuff.Decryption("fire", localPath, localPathTemp);

            using (StreamReader reader = new StreamReader(localPathTemp))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    SplashScreen.DBKey.Add(line);
                }
            }

            CryptoStuff.Encryption("fire", localPathTemp, localPath);
            File.Delete(localPathTemp);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            base.Dispose();
            GC.Collect();
        }

        /// <summary>
        /// The first back press arms the flag for two seconds and shows a hint. A second press
        /// within that time saves the click counts and the news list before the normal back
        /// handling closes the activity.
        /// </summary>
        public override void OnBackPressed()
        {
            if (doubleBackToExitPressedOnce)
            {
                UpdateCache(false, false);
                UpdateNews();
                base.OnBackPressed();
                return;
            }

            doubleBackToExitPressedOnce = true;

            if (SplashScreen.Lang == "fa")
            {
                Toast.MakeText(this, "Press back again to exit", ToastLength.Short).Show();
            }
            else
            {
                Toast.MakeText(this, "Please click BACK again to exit", ToastLength.Short).Show();
            }

            new Handler().PostDelayed(ResetDoubleBack, 2000);
        }

        /// <summary>
        /// Truncates News.txt and then appends each non-null entry, so the file ends up holding
        /// exactly the current list.
        /// </summary>
        public void UpdateNews()
        {
            documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string filename = "News.txt";
            localPath = System.IO.Path.Combine(documentsPath, filename);
            File.WriteAllText(localPath, string.Empty);

            using (StreamWriter writer = new StreamWriter(localPath, true))
            {
                foreach (string news in SplashScreen.News)
                {
                    if (news != null)
                    {
                        writer.WriteLine(news);
                    }
                }
            }
        }

        /// <summary>
        /// Stops at the first running service whose class name equals the argument and sets the
        /// static flag to true; when nothing matches, the flag becomes false.
        /// </summary>
        public void ServiceRunning(string serviceClassName)
        {
            ActivityManager manager = (ActivityManager)Application.Context.GetSystemService(Context.ActivityService);
            foreach (ActivityManager.RunningServiceInfo service in manager.GetRunningServices(int.MaxValue))
            {
                runningServices = runningServices + service + "/";
                if (service.Service.ClassName.Equals(serviceClassName))
                {
                    isServiceRunning = true;
                    return;
                }
            }
            isServiceRunning = false;
        }

        /// <summary>
        /// The flag is set before StartService, so returning to this activity doesn't start
        /// GameServiceValvalia again.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            if (!isServiceRunning)
            {
                isServiceRunning = true;
                Intent serviceIntent = new Intent(this, typeof(GameServiceValvalia));
                StartService(serviceIntent);
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            activityPaused();
        }

        protected override void OnResume()
        {
            base.OnResume();
            activityResumed();
        }

        /// <summary>
        /// The visible flag follows OnResume and OnPause, so static callers can ask whether the
        /// menu is in the foreground.
        /// </summary>
        public static bool isActivityVisible()
        {
            return activityVisible;
        }

        public static void activityResumed()
        {
            activityVisible = true;
        }

        public static void activityPaused()
        {
            activityVisible = false;
        }

        /// <summary>
        /// Rewrites lines of chacheReg.dat by index and keeps each line's first field. The third
        /// line always gets the thirteen counts Clicks[0] to Clicks[12], comma-separated, so Clicks
        /// needs at least thirteen entries.
        /// </summary>
        protected void UpdateCache(bool send, bool appuser)
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string filename = "chacheReg.dat";
            string cachePath = System.IO.Path.Combine(path, filename);
            localPathTemp = System.IO.Path.Combine(path, "temp.txt");
            CryptoStuff.Decryption("fire", cachePath, localPathTemp);

            string[] lines = File.ReadAllLines(localPathTemp);
            for (int i = 0; i < lines.Count(); i++)
            {
                dbprofile[0] = lines[i].Split('/');

                if (i == 2)
                {
                    lines[i] = dbprofile[0][0] + "/" + SplashScreen.Clicks[0].ToString()
                        + "," + SplashScreen.Clicks[1].ToString()
                        + "," + SplashScreen.Clicks[2].ToString()
                        + "," + SplashScreen.Clicks[3].ToString()
                        + "," + SplashScreen.Clicks[4].ToString()
                        + "," + SplashScreen.Clicks[5].ToString()
                        + "," + SplashScreen.Clicks[6].ToString()
                        + "," + SplashScreen.Clicks[7].ToString()
                        + "," + SplashScreen.Clicks[8].ToString()
                        + "," + SplashScreen.Clicks[9].ToString()
                        + "," + SplashScreen.Clicks[10].ToString()
                        + "," + SplashScreen.Clicks[11].ToString()
                        + "," + SplashScreen.Clicks[12].ToString();
                }

                // When send is true, the number after the slash on the fourth line goes up by one:
                // "x/4" becomes "x/5". It is parsed as UInt16, so a value that isn't a number or
                // is out of range throws.
                if (i == 3 & send)
                {
                    lines[i] = dbprofile[0][0] + "/" + (Convert.ToUInt16(dbprofile[0][1]) + 1).ToString();
                }

                // When appuser is true, the fifth line's value becomes "0" and the in-memory
                // AppUser flag is cleared to match.
                if (i == 4 & appuser)
                {
                    lines[i] = dbprofile[0][0] + "/0";
                    SplashScreen.AppUser = "0";
                }
            }

            File.WriteAllLines(localPathTemp, lines);
            CryptoStuff.Encryption("fire", localPathTemp, cachePath);
            File.Delete(localPathTemp);
        }

        /// <summary>
        /// A sound plays only when the Sound setting is "1"; each call creates a new player into
        /// the same field.
        /// </summary>
        public void PlaySound()
        {
            if (SplashScreen.Sound == "1")
            {
                player = MediaPlayer.Create(this, Resource.Raw.notify);
                player.Start();
            }
        }

        /// <summary>
        /// Stops and releases whichever player PlaySound created last.
        /// </summary>
        public void OnCompletion(MediaPlayer mp)
        {
            player.Stop();
            player.Release();
        }

        /// <summary>
        /// Hops to the UI thread only to start another worker thread that runs ConnectToServer.
        /// </summary>
        private void StartUpdateCheck()
        {
            RunOnUiThread(StartUpdateThread);
        }

        private void StartUpdateThread()
        {
            new System.Threading.Thread(ConnectToServer).Start();
        }

        /// <summary>
        /// The Connect methods are async void, so this try block catches only what they throw
        /// before their first await. Stats are sent when LoginCount divided by 5 is above
        /// SendTimes; with integer counts, LoginCount 12 gives 2, so SendTimes 0 or 1 triggers it.
        /// isupdate is cleared whatever happens.
        /// </summary>
        private void ConnectToServer()
        {
            try
            {
                ConnectUpdateNote();
                if (SplashScreen.LoginCount / 5 > SplashScreen.SendTimes)
                {
                    ConnectSendInfo();
                }
                if (SplashScreen.AppUser == "1")
                {
                    ConnectAppUser();
                }
            }
            catch
            {
            }

            base.RunOnUiThread(() => {
                SplashScreen.isupdate = false;
            } );
        }

        /// <summary>
        /// Runs on the hub's callback thread. "NoUpdate" means nothing to do; any other string is
        /// taken as the new version and the download starts.
        /// </summary>
        private void OnNewVersion(string newversion)
        {
            if (newversion != "NoUpdate")
            {
                pendingVersion = newversion;
                DownloadUpdates();
            }
        }

        /// <summary>
        /// SaveNote touches views, so the work is moved to the UI thread. An empty English text is
        /// ignored.
        /// </summary>
        private void OnNewNote(string eng, string fa)
        {
            RunOnUiThread(() =>
            {
                if (eng != "")
                {
                    SaveNote(eng, fa);
                    SplashScreen.noteCount++;
                    PlaySound();
                }
            });
        }

        /// <summary>
        /// "OK" means the server took the stats, so the send counter in the cache goes up.
        /// </summary>
        private void OnSendInfoResult(string res)
        {
            RunOnUiThread(() =>
            {
                if (res == "OK")
                {
                    UpdateCache(true, false);
                }
            });
        }

        /// <summary>
        /// "Saved" clears the AppUser flag both in the cache file and in memory.
        /// </summary>
        private void OnAppUserResult(string res)
        {
            RunOnUiThread(() =>
            {
                if (res == "Saved")
                {
                    UpdateCache(false, true);
                    SplashScreen.AppUser = "0";
                }
            });
        }

        /// <summary>
        /// Rebuilds the list adapter and refreshes ListCount so that new rows can be tapped.
        /// </summary>
        private void RefreshList()
        {
            if (SplashScreen.Lang == "fa")
            {
                Toast.MakeText(this, "New lessons added", ToastLength.Short).Show();
            }
            else
            {
                Toast.MakeText(this, "New lessons have been added", ToastLength.Short).Show();
            }

            cllv = new ClassLoadListView(this, list, "Lessons", "", "", false, false);
            ListCount = cllv.ListCount;
        }

        /// <summary>
        /// Runs two seconds after the first back press, so a later press only arms the flag again.
        /// </summary>
        private void ResetDoubleBack()
        {
            doubleBackToExitPressedOnce = false;
        }
    }
}
