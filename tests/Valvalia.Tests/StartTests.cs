// Start, first-run install, main menu, notes and settings: each job from the launcher's SplashScreen and MainPage's
// rows on the app's sample data; update and notes against the stand-in server started in-process on a free loopback port.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Android.App;
using Android.Widget;
using English_Course;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Valvalia.Tests
{
    /// <summary>
    /// Most tests start a fresh install with the server check off, drive MainPage's rows, then
    /// start again on the same home folder to check what the app saved.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// This toast appears only while the first run copies the assets, so its absence marks a
        /// start that reused them.
        /// </summary>
        const string Syncing = "toast: فایلهای شما در حال همگام سازی می باشد ";

        /// <summary>
        /// Resolves a name in the Personal folder, which follows the fresh home that Phone.Start
        /// sets.
        /// </summary>
        static string Personal(string name) => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name);

        static string Text(string id) => ((TextView)AndroidHost.Find(id)).Text;

        // The file holds the text once the app has written it (false while it is still being written).
        static bool Holds(string name, string text)
        {
            // FileNotFoundException derives from IOException, so a file not yet created also reads
            // as false.
            try
            {
                return File.ReadAllText(Personal(name)).Contains(text);
            }
            catch (IOException)
            {
                return false;
            }
        }

        static bool Logged(string line) => AndroidHost.WaitFor(() => AndroidHost.Log.Contains(line), 10000);

        // The stand-in server on a free port; the app is sent there as its data sends it to 127.0.0.1:5080.
        static WebApplication Server()
        {
            // Pointing WebAddress at the server sends the app's requests there; callers dispose
            // the server through using.
            var server = Phone.Server(out string address);
            SplashScreen.WebAddress = "http://" + address;
            return server;
        }

        // A fresh install whose MainPage doesn't ask the server at start (the tests ask it when they mean to).
        static Activity Start(string home = null)
        {
            // Must be cleared before Phone.Start, because MainPage decides at start whether to ask
            // the server.
            SplashScreen.isupdate = false;
            return Phone.Start(home);
        }

        static void OpenSettings()
        {
            AndroidHost.Item("liste", 10);
            Phone.Screen<Settings>();
        }

        [Fact]
        public void FirstStart_InstallsTheAssets_SecondStartLoadsThemWithoutCopying()
        {
            Start();
            // The first start copies the assets, builds 13 menu rows and counts one login. The
            // second start on the same home skips the copy and counts two, so the count persists
            // between starts.
            Assert.Contains(Syncing, AndroidHost.Log);
            Assert.True(File.Exists(Personal("ShortList.txt")));
            Assert.Equal(13, ((ListView)AndroidHost.Find("liste")).Adapter.Count);
            Assert.Equal("127.0.0.1:5080", SplashScreen.GAddress);
            Assert.Equal("http://127.0.0.1:5080", SplashScreen.WebAddress);
            Assert.Equal(1, SplashScreen.LoginCount);

            Start(Phone.Home);
            Assert.DoesNotContain(Syncing, AndroidHost.Log);
            Assert.Equal(2, SplashScreen.LoginCount);
        }

        [Fact]
        public void MainMenu_EachRowOpensItsScreen()
        {
            Type[] screens =
            {
                typeof(CourseList), typeof(StoryList), typeof(ConvList), typeof(GameEnter), typeof(MusicList), typeof(EnglishTrip),
                typeof(FlashCard), typeof(English_Course.Dictionary), typeof(BestDialogs), typeof(Download), typeof(Settings), typeof(Buy),
                typeof(FilmList)
            };
            Start();
            for (int row = 0; row < screens.Length; row++)
            {
                AndroidHost.Item("liste", row);
                Assert.True(AndroidHost.WaitFor(() => AndroidHost.Current?.GetType() == screens[row], 5000), row + ": " + AndroidHost.Describe(AndroidHost.Current));
                // Presses Back at most three times, stopping as soon as MainPage is current again.
                for (int back = 0; back < 3 && !(AndroidHost.Current is MainPage); back++)
                {
                    AndroidHost.Back();
                }
                Phone.Screen<MainPage>();
            }
            // Every row was opened exactly once, so each saved click count is 1.
            Assert.All(SplashScreen.Clicks, clicks => Assert.Equal(1, clicks));
        }

        [Fact]
        public void HelpPopup_OpensTheWebsiteAndCloses()
        {
            Start();
            AndroidHost.Click("ActionButton");
            Assert.Single(AndroidHost.Popups);
            AndroidHost.Click("txtHelp");
            Assert.Contains(AndroidHost.Log, l => l.StartsWith("device: ") && l.Contains("http://127.0.0.1:5080"));
            AndroidHost.Click("btnClose");
            Assert.Empty(AndroidHost.Popups);
        }

        [Fact]
        public void BackTwice_LeavesTheApp_AndTheNextStartReadsTheSavedClicksAndNews()
        {
            Start();
            Assert.Contains("Story/1", SplashScreen.News);
            AndroidHost.Item("liste", 1);
            Phone.Screen<StoryList>();
            AndroidHost.Back();
            AndroidHost.Item("liste", 12);
            Phone.Screen<FilmList>();
            AndroidHost.Back();
            Phone.Screen<MainPage>();
            AndroidHost.Back();
            // The first Back at MainPage only shows the toast; the second leaves the app, so no
            // activity is current.
            Assert.Contains("toast: Press back again to exit", AndroidHost.Log);
            AndroidHost.Back();
            Assert.Null(AndroidHost.Current);

            Start(Phone.Home);
            // The restart reads the clicks saved for rows 1 and 12, and finds no news left.
            Assert.Equal(1, SplashScreen.Clicks[1]);
            Assert.Equal(1, SplashScreen.Clicks[12]);
            Assert.Empty(SplashScreen.News);
        }

        [Fact]
        public void NotesBadge_CountsTheNewNotes_AndItsButtonListsThem()
        {
            Start();
            // The sample data starts with one new note. Once the list has been viewed, the badge
            // is gone, and it stays gone after a restart.
            Assert.Equal("1", Text("txtNote"));
            AndroidHost.Click("ActionButton3");
            Phone.Screen<Note>();
            var notes = ((ListView)AndroidHost.Find("liste")).Adapter;
            Assert.Equal(1, notes.Count);
            Assert.Contains("Welcome to Valvalia", AndroidHost.Describe(AndroidHost.Current));
            AndroidHost.Back();
            Phone.Screen<MainPage>();
            Assert.Null(AndroidHost.Find("txtNote"));

            Start(Phone.Home);
            Assert.Null(AndroidHost.Find("txtNote"));
        }

        [Fact]
        public void AtStart_TheServersNoteIsSavedAndCounted_AndItsNewVersionIsDownloaded()
        {
            var page = (MainPage)Start();
            using (var server = Server())
            {
                // UpdateApp is run by hand on the UI thread, because isupdate was cleared before
                // start.
                AndroidHost.RunOnUiThread(page.UpdateApp);
                Assert.True(AndroidHost.WaitFor(() => AndroidHost.Find("txtNote") is TextView t && t.Text == "2", 10000), string.Join("\n", AndroidHost.Log));
                Assert.True(Logged("toast: New lessons added"));
                Assert.Equal("1.1", SplashScreen.version);
                // notes.dat holds one line per note: the sample note plus the server's.
                Assert.Equal(2, File.ReadAllLines(Personal("notes.dat")).Length);

                Start(Phone.Home);
                Assert.Equal("1.1", SplashScreen.version);
                Assert.Equal(2, SplashScreen.newNote);
                Assert.Contains("Music List/1", SplashScreen.News);
                OpenSettings();
                // After the start above, WebAddress must point back at the running server; since
                // the app is already at 1.1, btnUpdate reports that there is no newer version.
                SplashScreen.WebAddress = server.Urls.First();
                AndroidHost.Click("btnUpdate");
                Assert.True(Logged("toast: نسخه جدیدی موجود نیست"));
            }
        }

        [Fact]
        public void Settings_ShowsTheSavedChoices_SaveBringsMainPageBackInEnglish()
        {
            Start();
            OpenSettings();
            // The defaults on a fresh install are the Persian language, the first theme, no update
            // check and sound on.
            Assert.True(((RadioButton)AndroidHost.Find("rdFA")).Checked);
            Assert.True(((RadioButton)AndroidHost.Find("rdT1")).Checked);
            Assert.False(((CheckBox)AndroidHost.Find("chkUpdate")).Checked);
            Assert.True(((CheckBox)AndroidHost.Find("chkSound")).Checked);
            AndroidHost.Click("rdEN");
            AndroidHost.Click("rdT2");
            AndroidHost.Click("chkSound");
            // btn1 saves the choices and returns to MainPage, whose first row now reads in
            // English.
            AndroidHost.Click("btn1");
            Phone.Screen<MainPage>();
            Assert.Contains("[0] Course List", AndroidHost.Describe(AndroidHost.Current));

            Start(Phone.Home);
            // The restart reads back all three saved settings at once.
            Assert.Equal(("en", "black", "0"), (SplashScreen.Lang, SplashScreen.MyTheme, SplashScreen.Sound));
        }

        [Fact]
        public void Settings_CheckUpdate_DownloadsTheServersNewVersion()
        {
            Start();
            OpenSettings();
            using (Server())
            {
                AndroidHost.Click("btnUpdate");
                Assert.True(Logged("toast: به روز رسانی دریافت شد"));
                // News.txt is written in the background, so the test polls until it holds the new
                // entry.
                Assert.True(AndroidHost.WaitFor(() => Holds("News.txt", "Music List/1"), 10000));
            }
            Start(Phone.Home);
            Assert.Equal("1.1", SplashScreen.version);
            Assert.Contains("Music List/1", SplashScreen.News);
        }

        [Fact]
        public void Settings_BackupZipsAccessAndFavorite_RestoreUnzipsThePickedZip()
        {
            Start();
            OpenSettings();
            AndroidHost.Click("btnBackUP");
            Assert.Contains("toast: بک آپ با موفقیت به روز شده", AndroidHost.Log);
            string backup = Path.Combine(Personal("sdcard"), "English", "Premium.zip");
            using (var zip = ZipFile.OpenRead(backup))
            {
                // The backup zip holds exactly Access.txt and Favorite.txt, in that order.
                Assert.Equal(new[] { "Access.txt", "Favorite.txt" }, zip.Entries.Select(e => e.Name));
            }

            // Favorite.txt is emptied first, so its restored content can only come from the zip.
            File.WriteAllText(Personal("Favorite.txt"), "");
            AndroidHost.Click("btnBackUP2");
            Assert.True(AndroidHost.Pick(backup));
            Assert.Contains("toast: .بک آپ با موفقیت بازگردانی شد", AndroidHost.Log);
            Assert.Equal("Water is life", File.ReadAllText(Personal("Favorite.txt")).Trim());
        }
    }
}
