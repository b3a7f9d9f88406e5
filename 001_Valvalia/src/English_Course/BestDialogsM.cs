/*
 * Shows one title's dialog lines, read from a text file in the app data folder, and plays their
 * audio. OnCreate takes the "code" extra to locate the folder, then LayoutStory and movieList00
 * load Stories.txt into the title table and fill the list. Tapping a row plays that row's clip
 * through player. The action-bar button toggles an auto mode in which playerAuto plays numbered
 * clips 1.wav, 2.wav and onward, each started from OnCompletion. The intro player, player2, the
 * tap player and playerAuto all report to this activity's single OnCompletion, which tells them
 * apart only by the AutoPlay flag.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using English_Course;
using System.Collections.Generic;
using System.Linq;
using Android.Net;
using Android.Graphics.Drawables;


namespace English_Course
{
    [Activity(Label = "دیالوگ های برتر", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]

    public class BestDialogsM : Activity, MediaPlayer.IOnCompletionListener
    {
        ListView listStory;
        /// <summary>
        /// One row per line of Stories.txt, holding the first four slash-separated fields of that
        /// line.
        /// </summary>
        string[,] title;
        string[][] dbmovie;
        string localPath;
        string codeID;
        MediaPlayer player;
        MediaPlayer player2;
        MediaPlayer playerAuto;
        bool isPlaying;
        bool isPlaying2;
        bool isPlayingAuto;
        View actionBar;
        bool AutoPlay;
        /// <summary>
        /// Counts the rows added to the list in LayoutStory; OnCompletion uses it as the end of the
        /// auto sequence.
        /// </summary>
        int maxSen;
        string documentsPath;
        ImageButton actionButon;
        string localFilename;
        string Path;
        List<string> movieList;
        /// <summary>
        /// Number of lines read from Stories.txt; movieList00 adds to it for each line.
        /// </summary>
        int DBsize;
        StoryListClass slclass;
        /// <summary>
        /// Zero-based index of the current auto clip; the file played is numbered i + 1.
        /// </summary>
        int i;
        string folderPath2;
        string localFilename2;
        string ppp2;
        string ppp;
        protected override void OnCreate(Bundle bundle)
        {
            Methods.TransActivity(this);

            base.OnCreate(bundle);
            SetContentView(Resource.Layout.StoryList2);

            var linearlayout = FindViewById<LinearLayout>(Resource.Id.linearOfActivity);
            listStory = FindViewById<ListView>(Resource.Id.listStory);
            // The "code" extra names the title's subfolder under
            // ApplicationData/Valvalia/MainAssets, for example "12" gives
            // <appdata>/Valvalia/MainAssets/12/.
            codeID = Intent.Extras.GetString("code");
            string titr = Intent.Extras.GetString("titlemovie");
            string sss = titr;

            Title = sss;
            if (SplashScreen.MyTheme == "dark")
                linearlayout.SetBackgroundResource(Resource.Drawable.StoryMovieNight);
            else if (SplashScreen.MyTheme == "Light")
                linearlayout.SetBackgroundResource(Resource.Drawable.StoryMovieLight);

            documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "/Valvalia/MainAssets/" + codeID + "/";

            // This local hides the localFilename field, so the field is not set here.
            var localFilename = "Stories.txt";

            localPath = System.IO.Path.Combine(documentsPath, localFilename);

            actionBar = LayoutInflater.Inflate(Resource.Layout.actionbar_title1170, null);
            ActionBar.SetCustomView(actionBar, new ActionBar.LayoutParams(ViewGroup.LayoutParams.WrapContent,
                    ViewGroup.LayoutParams.WrapContent, GravityFlags.Center | GravityFlags.Right));
            // The custom action-bar view shows only after ShowCustom is flipped on.
            ToggleDisplayOption(ActionBarDisplayOptions.ShowCustom);

            actionButon = actionBar.FindViewById<ImageButton>(Resource.Id.action_play100);
            actionButon.SetImageResource(Resource.Drawable.play1164);

            actionButon.Click += Play_Click;

            // player ends up null here; ListView_ItemClick creates a new one for each tap.
            player = new MediaPlayer();
            player = null;
            playerAuto = new MediaPlayer();

            // Fills title, DBsize and maxSen, which the click handler and auto mode rely on.
            // SetImaging2 reassigns documentsPath during this call, to the same folder because it
            // receives codeID.
            LayoutStory();

            listStory.ItemClick += ListView_ItemClick;

            // Any exception from the intro, such as a missing Intro.m4a, is swallowed so the
            // activity still opens.
            try
            {
                if (SplashScreen.Sound == "1")
                    PlayIntro();
            }
            catch
            {
            }
        }

        private void ToggleDisplayOption(ActionBarDisplayOptions option)
        {
            // XOR flips only this flag's bit, and passing option as the mask limits the change to
            // that flag. If ShowCustom is set, it gets cleared; otherwise it gets set.
            ActionBarDisplayOptions options = ActionBar.DisplayOptions ^ option;
            ActionBar.SetDisplayOptions(options, option);
        }

        private void Play_Click(object sender, EventArgs e)
        {
            // A second tap ends auto mode, stops playerAuto and restores the play icon.
            if (AutoPlay)
            {
                AutoPlay = false;
                actionButon.SetImageResource(Resource.Drawable.play1164);

                isPlayingAuto = false;
                playerAuto.Pause();
                playerAuto.Stop();
                if (playerAuto != null)
                {
                    playerAuto = null;
                }

                return;
            }
            else
            {
                AutoPlay = true;

            }

            // Before the sequence starts, the tap and intro players are stopped so that only
            // playerAuto sounds.
            actionButon.SetImageResource(Resource.Drawable.pause1164);

            if (isPlaying)
            {
                player.Pause();
                player.Stop();
                player = null;
                isPlaying = false;
            }
            if (isPlaying2)
            {
                player2.Pause();
                player2.Stop();

                isPlaying2 = false;
            }

            isPlayingAuto = true;
            playerAuto = new MediaPlayer();
            // Restarts the sequence from the first clip, 1.wav.
            i = 0;
            RealSpeak(0);
        }


        void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {

            // Taps are ignored while the auto sequence runs.
            if (AutoPlay)
            {
                return;
            }

            // The loop only matches e.Position, so a position at or beyond DBsize plays nothing.
            for (int ij = 0; ij < DBsize; ij++)
            {
                if (ij == e.Position)
                {
                    // The .wav is preferred, with a fallback to .m4a when no .wav exists. For
                    // example, a first field of "Hello" gives Hello.wav, else Hello.m4a.
                    localFilename = title[ij, 0] + ".wav";
                    Path = System.IO.Path.Combine(documentsPath, localFilename);
                    if (!System.IO.File.Exists(Path))
                    {
                        localFilename = title[ij, 0] + ".m4a";
                        Path = System.IO.Path.Combine(documentsPath, localFilename);
                    }

                    Android.Net.Uri uri = Android.Net.Uri.Parse(Path);

                    if (isPlaying2)
                    {
                        player2.Pause();
                        player2.Stop();

                        isPlaying2 = false;
                    }
                    if (isPlaying)
                    {
                        player.Pause();
                        player.Stop();
                        player = null;
                        isPlaying = false;
                    }

                    player = new MediaPlayer();
                    player.SetDataSource(this, uri);
                    player.SetOnCompletionListener(this);
                    // Prepare is synchronous, so the UI thread waits until the clip is ready.
                    player.Prepare();
                    player.Start();
                    isPlaying = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Reads every line of Stories.txt, then splits each one on '/'. Each line needs at least
        /// four fields: "A/B/C/D" fills title[n,0..3] with A to D, while a line with fewer fields
        /// throws IndexOutOfRangeException.
        /// </summary>
        private void movieList00()
        {
            movieList = new List<string>();
            using (StreamReader sr = new StreamReader(localPath))
            {
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    movieList.Add(line);
                    DBsize += 1;
                }
            }
            // The table can only be sized once the whole file has been counted.
            title = new string[DBsize, 4];
            dbmovie = new string[1][];

            int jj = 0;
            while (jj < DBsize)
            {
                dbmovie[0] = movieList.ElementAt(jj).Split('/');
                title[jj, 0] = dbmovie[0][0].ToString();//eng 
                title[jj, 1] = dbmovie[0][1].ToString(); //fa
                title[jj, 2] = dbmovie[0][2].ToString(); //pr
                title[jj, 3] = dbmovie[0][3].ToString(); //im1
                jj += 1;
            }
        }

        public void LayoutStory()
        {
            movieList00();

            List<StoryListClass> wwClass = new List<StoryListClass>();

            // The adapter is handed wwClass while it is still empty; rows are appended to that
            // same list object below.
            listStory.Adapter = new StoryListAdapter2(this, wwClass);

            for (int j = 0; j < DBsize; j++)
            {
                // Rows stop at the first empty first field. maxSen counts only the rows before it,
                // so auto play also ends there.
                if (title[j, 0] != String.Empty)
                {
                    slclass = new StoryListClass();
                    // Every row gets the same drawable, loaded from the codeID-named .m4a path
                    // built by SetImaging2.
                    slclass.Image3 = SetImaging2(codeID);
                    slclass.Title = title[j, 1] + "\n\r";
                    slclass.txtList1 = title[j, 2];
                    slclass.txtList2 = "";
                    maxSen += 1;
                    wwClass.Add(slclass);

                }
                else
                {
                    break;
                }
            }
        }
        /// <summary>
        /// The AutoPlay flag decides how a finished clip is handled. With maxSen 3, 1.wav finishes
        /// and i becomes 1, which plays 2.wav; then 3.wav plays; then i reaches 3, and the sequence
        /// stops and the icon resets.
        /// </summary>
        public void OnCompletion(MediaPlayer playerch)
        {

            if (AutoPlay)
            {
                i += 1;

                if (i < maxSen)
                {
                    playerch.Stop();
                    playerch.Reset();
                    playerch.Release();
                    RealSpeak(i);
                }

                else
                {
                    playerch.Stop();
                    playerch.Reset();
                    playerch.Release();
                    playerch = null;
                    isPlayingAuto = false;
                    AutoPlay = false;
                    actionButon.SetImageResource(Resource.Drawable.play1164);
                }

            }
            else
            {
                // Outside auto mode, both manual flags are cleared, whichever player finished.
                isPlaying = false;
                isPlaying2 = false;
                playerch.Stop();
                playerch.Reset();
                playerch.Release();
                playerch = null;
            }
        }

        /// <summary>
        /// Clips are chosen by position, not by the title table: jj 0 plays 1.wav from the codeID
        /// folder.
        /// </summary>
        public void RealSpeak(int jj)
        {
            do
            {
                folderPath2 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "/Valvalia/MainAssets/" + codeID + "/";
                localFilename2 = (jj + 1) + ".wav";
            }
            while (false);

            ppp2 = System.IO.Path.Combine(folderPath2, localFilename2);

            Android.Net.Uri uri = Android.Net.Uri.Parse(ppp2);
            playerAuto = new MediaPlayer();
            if (playerAuto != null)
            {
                playerAuto.SetDataSource(this, uri);
                playerAuto.SetOnCompletionListener(this);
                playerAuto.Prepare();
                playerAuto.Start();
            }
        }
        /// <summary>
        /// Stops and releases each player whose flag says it is playing, then closes the activity.
        /// </summary>
        public override void OnBackPressed()
        {
            if (isPlaying)
            {
                player.Stop();
                player.Release();

            }
            if (isPlaying2)
            {
                player2.Stop();
                player2.Release();

            }
            if (isPlayingAuto)
            {
                playerAuto.Stop();
                playerAuto.Release();
            }
            Finish();
        }

        protected override void OnDestroy()
        {
            while (true)
            {
                base.OnDestroy();
                base.Dispose();
                GC.Collect();
                return;

            }
        }

        /// <summary>
        /// Plays Intro.m4a from the title folder through player2. Setting isPlaying2 lets a later
        /// tap or auto start stop it.
        /// </summary>
        public void PlayIntro()
        {
            localFilename = "Intro.m4a";
            do
            {
                Path = System.IO.Path.Combine(documentsPath, localFilename);
            }
            while (false);
            Android.Net.Uri uri = Android.Net.Uri.Parse(Path);

            player2 = new MediaPlayer();
            if (player2 != null)
            {
                player2.SetDataSource(this, uri);
                player2.SetOnCompletionListener(this);
                player2.Prepare();
                player2.Start();
                isPlaying2 = true;
            }
        }

        /// <summary>
        /// Loads a drawable from &lt;appdata&gt;/Valvalia/MainAssets/name/name.m4a, with the file
        /// name in lower case. This also overwrites the documentsPath field with that folder.
        /// </summary>
        public Drawable SetImaging2(string name)
        {
            documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            documentsPath = documentsPath + "/Valvalia/MainAssets/" + name + "/";
            var aa = name.ToLower() + ".m4a";
            ppp = System.IO.Path.Combine(documentsPath, aa);
            return Drawable.CreateFromPath(ppp);
        }

    }

}
