// Download of content packs and the Buy screen, against the stand-in server started in-process on a free loopback port:
// each list's pack is fetched, unzipped where the list reads and opened; activation codes are refused; in-app purchases need a
// purchase the test itself puts on record.
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Widget;
using English_Course;
using Microsoft.AspNetCore.Builder;
using Xamarin.InAppBilling;
using Xunit;

namespace Valvalia.Tests
{
    public class DownloadBuyTests : IDisposable
    {
        /// <summary>
        /// Null until a test calls Start; Dispose uses ?. so a test that never starts a server
        /// still disposes.
        /// </summary>
        WebApplication server;
        string address;

        void Serve(string dataDir)
        {
            server = Phone.Server(out address, dataDir);
        }

        // A fresh install whose server address (from the sample data) is moved to this test's server.
        void Start(string dataDir = null)
        {
            // The server goes up before Phone.Start, and the addresses are written after it, so
            // they replace the ones the fresh install took from the sample data.
            Serve(dataDir ?? Path.Combine(AppContext.BaseDirectory, "data"));
            Phone.Start();
            SplashScreen.DownAddress = address;
            SplashScreen.WebAddress = "http://" + address;
        }

        /// <summary>
        /// xUnit makes a new instance for each test and calls Dispose after it, so this puts back
        /// the static state a test may change: the flavour set by BuyProduct, unlocked products in
        /// Dic3 and recorded purchases.
        /// </summary>
        public void Dispose()
        {
            server?.StopAsync().Wait();
            SplashScreen.isValvalia = true;
            SplashScreen.Dic3.Clear();
            InAppBillingServiceConnection.ClearPurchases();
        }

        // Taps "LISTID N|LISTID N|..." from MainPage.
        static void Tap(string path)
        {
            // Each step is a list id and a row index split on a space: "liste 4|listView1 0" taps
            // row 4 of liste, then row 0 of listView1. A failed tap stops the test with the
            // current screen's description.
            foreach (var step in path.Split('|').Select(s => s.Split(' ')))
                Assert.True(AndroidHost.Item(step[0], int.Parse(step[1])), step[0] + " " + step[1] + ": " + AndroidHost.Describe(AndroidHost.Current));
        }

        /// <summary>
        /// Polls the log for up to 10000 ms, so a toast that appears some time after the tap is
        /// still caught, unlike Course.Toasted, which looks once.
        /// </summary>
        static bool Toasted(string text) => AndroidHost.WaitFor(() => AndroidHost.Log.Contains("toast: " + text), 10000);

        // After a failed download the screen offers the download again, as before the tap.
        static bool Reset() => AndroidHost.WaitFor(() => ((TextView)AndroidHost.Find("download_btn")).Text == "شروع دانلود"
            && ((TextView)AndroidHost.Find("infoLabel")).Text == "جهت شروع دانلود روی دکمه پایین ضربه بزنید", 10000);

        /// <summary>
        /// The first line of the screen description whose trimmed text starts with "[n]".
        /// </summary>
        static string Row(string listId, int n) => AndroidHost.Describe(AndroidHost.Current).Split('\n').First(l => l.Trim().StartsWith("[" + n + "]"));

        // Download shows the pack's name and size, fetches and unzips it, returns to the list, which now opens it.
        static void DownloadAndOpen(string list, int item, Type page)
        {
            Phone.Screen<Download>();
            // Waits for the pack size, ending in " KB", before tapping download.
            Assert.True(AndroidHost.WaitFor(() => ((TextView)AndroidHost.Find("txtInfo")).Text.EndsWith(" KB"), 5000));
            AndroidHost.Click("download_btn");
            Assert.True(Toasted("فایل با موفقیت دریافت شد"));
            // After the success toast the screen must leave Download by itself. The row must then
            // lose its touch-to-download hint and open the page.
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Current.GetType() != typeof(Download), 5000));
            Assert.DoesNotContain("برای دانلود لمس کنید", Row(list, item));
            AndroidHost.Item(list, item);
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Current.GetType() == page, 5000), AndroidHost.Describe(AndroidHost.Current));
        }

        // The in-app purchase panel (the Bazaar flavour, isValvalia false): taps a product's buy button.
        static void BuyProduct(string button)
        {
            // Dispose sets isValvalia back to true, so the flavour change lasts only for this
            // test.
            SplashScreen.isValvalia = false;
            AndroidHost.Item("liste", 11);
            Phone.Screen<Buy>();
            AndroidHost.Click(button);
        }

        /// <summary>
        /// Each case gives the taps from MainPage to a list, that list's id, a row that first opens
        /// Download, and the page that row must open once the pack is in.
        /// </summary>
        [Theory]
        [InlineData("liste 0|listsub 0", "ListSub", 2, typeof(CourseListSub))]
        [InlineData("liste 4|listView1 0", "music_list_sub", 1, typeof(MusicPage))]
        [InlineData("liste 12|ListFilmO 0", "listView1", 1, typeof(FilmPage))]
        [InlineData("liste 2|lvItems 0", "listView1", 1, typeof(ConvPage))]
        [InlineData("liste 1|listStory 0", "mylist1", 2, typeof(StoryPage))]
        public void Download_FetchesTheListsPack_AndTheListOpensIt(string path, string list, int item, Type page)
        {
            Start();
            Tap(path);
            // Cuts the name out of a row such as "[2] Name | details". The part before '|' is "[2]
            // Name ", the part after ']' is " Name ", and trimming gives "Name".
            string name = Row(list, item).Split('|')[0].Split(']')[1].Trim();
            AndroidHost.Item(list, item);
            Assert.Equal(name, ((TextView)AndroidHost.Find("txtTitle")).Text);
            DownloadAndOpen(list, item, page);
        }

        [Fact]
        public void Download_ReplacesATravelTopicDeletedFromItsList()
        {
            Start();
            Tap("liste 5");
            // A long press on row 1 offers pwDel; once deleted, the row opens Download again.
            AndroidHost.LongItem("list", 1);
            AndroidHost.Click("pwDel");
            AndroidHost.Item("list", 1);
            DownloadAndOpen("list", 1, typeof(EnglishTripM));
        }

        [Fact]
        public void Download_OfAPackTheServerLacks_OrWithTheServerDown_ResetsTheScreen()
        {
            // An empty temporary folder as the server's data makes every pack request get
            // NotFound, so the first attempt fails on the server's answer.
            Start(Directory.CreateTempSubdirectory().FullName);
            Tap("liste 4|listView1 0|music_list_sub 1");
            AndroidHost.Click("download_btn");
            Assert.True(Reset());
            // With the server stopped, the second attempt fails on the connection. The screen must
            // reset the same way and stay on Download, with no mus2 folder left behind.
            server.StopAsync().Wait();
            AndroidHost.Click("download_btn");
            Assert.True(Reset());
            Assert.IsType<Download>(AndroidHost.Current);
            Assert.False(Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "mus2")));
        }

        [Fact]
        public void Activation_AsksForACode_AndTheServerRefusesEveryCode()
        {
            Start();
            // A refused code must leave updateCount as it was.
            string before = SplashScreen.updateCount;
            AndroidHost.Item("liste", 11);
            Phone.Screen<Buy>();
            AndroidHost.Click("btnActivate");
            Assert.True(Toasted("لطفا کد فعالسازی را وارد کنید"));
            AndroidHost.SetText("txtEntercode", "1234567890");
            AndroidHost.Click("btnActivate");
            Assert.True(Toasted("کد وارد شده اشتباه است، مجددا بررسی کنید"));
            Assert.Throws<InvalidOperationException>(() => AndroidHost.Click("btnActivate"));
            Assert.Equal(before, SplashScreen.updateCount);
            Assert.NotNull(AndroidHost.Find("linActivate"));
        }

        [Fact]
        public void InAppPurchase_IsCancelledByTheStore_AndARecordedOneUnlocksItsFlashcardsAndDictionaryPictures()
        {
            Start();
            BuyProduct("btnBuy1");
            // The store cancels the purchase: the log shows it, mybag1 stays out of Dic3, and
            // flashcard group 1 still gives the lock toast.
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Log.Contains("billing: purchase of mybag1 cancelled"), 5000));
            Assert.DoesNotContain("mybag1", SplashScreen.Dic3);
            AndroidHost.Back();
            AndroidHost.Item("liste", 6);
            AndroidHost.Item("FlashList", 1);
            Assert.True(Toasted(SplashScreen.getString));

            // With mybag1 on record, the Buy panel opened again marks btnBuy1 as activated;
            // Dispose clears the record.
            InAppBillingServiceConnection.RecordPurchase("mybag1");
            AndroidHost.Back();
            BuyProduct("btnBuy1");
            Assert.Equal("فعال شده", ((Button)AndroidHost.Find("btnBuy1")).Text);
            AndroidHost.Back();
            Tap("liste 6|FlashList 1|listView1 0");
            DownloadAndOpen("listView1", 0, typeof(FlashCardSub));
            AndroidHost.Back();
            AndroidHost.Back();
            AndroidHost.Back();
            // Three Backs lead back to MainPage, whose row 7 opens the dictionary.
            AndroidHost.Item("liste", 7);
            AndroidHost.Click("btnDImage");
            Phone.Screen<Download>();
            AndroidHost.Click("download_btn");
            // Once the pictures are in, the app is back on Dictionary and btnDImage is no longer
            // found.
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Current is Dictionary && AndroidHost.Find("btnDImage") == null, 10000));
        }
    }
}
