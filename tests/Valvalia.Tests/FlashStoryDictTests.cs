// Flashcards, stories, my stories, the dictionary and the translator: each job from MainPage's row on the sample data
// (dic.zip, free02-free05), then the translator's rules (lookups, stems, reverse and synonym lookups, a word not found).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Widget;
using English_Course;
using Xunit;

namespace Valvalia.Tests
{
    /// <summary>
    /// Each test starts from Phone.Start() and drives the app through view ids with AndroidHost,
    /// checking screen types, view texts and the Log lines for toasts and TTS.
    /// </summary>
    public class FlashStoryDictTests
    {
        // The Persian meaning of each word of the packs fw1 and mylist, as dic.zip gives it.
        static readonly Dictionary<string, string> Meaning = new Dictionary<string, string>
        {
            { "cat", "گربه" }, { "dog", "سگ" }, { "horse", "اسب" }, { "bird", "پرنده" }, { "fish", "ماهی" }, { "lion", "شیر" },
            { "water", "آب" }, { "tree", "درخت" }, { "sun", "خورشید" }, { "house", "خانه;منزل" }, { "book", "کتاب;دفتر، رزرو کردن" }
        };

        /// <summary>
        /// Find returns the view with that id on the current screen; the cast assumes it is a
        /// TextView.
        /// </summary>
        static TextView View(string id) => (TextView)AndroidHost.Find(id);

        static string Text(string id) => View(id).Text;

        /// <summary>
        /// Polls for up to 5000 ms until the view is a TextView whose non-null text contains part,
        /// and returns false on a timeout so the caller can assert on it.
        /// </summary>
        static bool Shows(string id, string part) => AndroidHost.WaitFor(() => AndroidHost.Find(id) is TextView t && t.Text != null && t.Text.Contains(part), 5000);

        /// <summary>
        /// The app's own files under Phone.Home/.config, where the tests read the saved flashcard
        /// scores and user stories.
        /// </summary>
        static string AppData(string file) => Path.Combine(Phone.Home, ".config", file);

        // MainPage's "Card Writer" row, the group "Words", then pack n of it.
        static void OpenPack(int n)
        {
            Phone.Start();
            AndroidHost.Item("liste", 6);
            AndroidHost.Item("FlashList", 0);
            Phone.Screen<FlashCardSub>();
            // n = 0 opens pack fw1, whose six cards are the first six words of Meaning; n = 1
            // opens mylist, whose five cards are the last five.
            AndroidHost.Item("listView1", n);
        }

        [Fact]
        public void Flashcards_FirstLook_ShowsEachPictureWithItsWordAndMeaning_AndEndsInTheResult()
        {
            // First look: each card is answered with radio1 whatever it shows, then checked to
            // reveal "word\nmeaning". The second press moves to the next card, except after the
            // sixth, where the result screen follows.
            OpenPack(0);
            Assert.Equal("نگاه اول", Text("btnFlashCardInfo"));
            AndroidHost.Click("btnFlashCardInfo");
            Phone.Screen<FlashCardStudy>();
            Assert.Equal("نمایش", Text("btnCheck"));
            Assert.True(AndroidHost.WaitFor(() => !string.IsNullOrEmpty(Text("radio1")), 5000));
            for (int card = 0; card < 6; card++)
            {
                AndroidHost.Click("radio1");
                AndroidHost.Click("btnCheck");
                Assert.True(Shows("txt", "\n"));
                string[] shown = Text("txt").Split('\n');
                // The revealed text is the word, a newline and the meaning exactly as stored; a
                // word with several meanings, such as "house", keeps its ';' between them.
                Assert.Equal(Meaning[shown[0]], shown[1]);
                if (card < 5)
                {
                    AndroidHost.Click("btnCheck");
                    // Gives the next card time to load before its radio1 is read.
                    AndroidHost.Wait(600);
                }
            }
            Phone.Screen<FlashListEnd>();
            // radio1 is tapped blindly, so only the total is known: correct plus wrong must
            // account for all six cards, and none is unanswered.
            Assert.Equal(6, int.Parse(Text("txtCorrect")) + int.Parse(Text("txtWrong")));
            Assert.Equal("0", Text("txtNoAnswer"));
            Assert.Equal(6, ((ListView)AndroidHost.Find("list")).Adapter.Count);
        }

        [Fact]
        public void Flashcards_ReviewOfMyList_PicksTheMeanings_SavesTheScoreThatThePackListShows()
        {
            // Review: each of the five cards must show its counter "k/5" and be spoken aloud, and
            // the option whose text equals the word's meaning is the one picked.
            OpenPack(1);
            Assert.Equal("مرور", Text("btnFlashCardYes"));
            AndroidHost.Click("btnFlashCardYes");
            Phone.Screen<FlashCardStudy2>();
            Assert.Equal("بررسی", Text("btnNext"));
            for (int card = 0; card < 5; card++)
            {
                Assert.True(Shows("textViewCounterFlash", (card + 1) + "/5"));
                string word = Text("flash");
                Assert.Contains(AndroidHost.Log, l => l == "TTS: " + word);
                string right = new[] { "radio_button1Flash", "radio_button2Flash", "radio_button3Flash", "radio_button4Flash" }.First(r => Text(r) == Meaning[word]);
                AndroidHost.Click(right);
                AndroidHost.Click("btnNext");
                // A short wait lets the check result show before the second btnNext moves on. On
                // the last card that press is skipped, because the check itself leads to the
                // result screen.
                AndroidHost.Wait(400);
                if (card < 4)
                {
                    AndroidHost.Click("btnNext");
                }
            }
            Phone.Screen<FlashListEnd>();
            Assert.Equal("5", Text("txtCorrect"));
            // After five right answers, every line of mylist.txt ends in "/50/1", and the pack
            // list's progress bar for row 1 reads that same 50.
            Assert.All(File.ReadAllLines(AppData("mylist/mylist.txt")), l => Assert.EndsWith("/50/1", l));
            AndroidHost.Click("btnBack");
            Phone.Screen<FlashCardSub>();
            ListView packs = (ListView)AndroidHost.Find("listView1");
            Assert.Equal(50, packs.Adapter.GetView(1, null, packs).FindViewById<ProgressBar>(Resource.Id.playBar).Progress);
            // A long press turns the pack's info button into the delete button.
            AndroidHost.LongItem("listView1", 1);
            Assert.Equal("حذف", Text("btnFlashCardInfo"));
        }

        [Fact]
        public void Stories_FreeCategoryOpensAStory_AWordTapGivesItsMeaning_TheRestIsLocked()
        {
            // Category 1 is locked: tapping it toasts SplashScreen.getString and leaves StoryList
            // in place. Category 0 opens its list, whose row 0 must show a word count starting
            // with 1 to 9.
            Phone.Start();
            AndroidHost.Item("liste", 1);
            Phone.Screen<StoryList>();
            AndroidHost.Item("listStory", 1);
            Assert.Contains(AndroidHost.Log, l => l == "toast: " + SplashScreen.getString);
            Assert.IsType<StoryList>(AndroidHost.Current);
            AndroidHost.Item("listStory", 0);
            Phone.Screen<StoryListSub>();
            Assert.Matches(@"\[0\] .* \| تعداد لغات: [1-9]", AndroidHost.Describe(AndroidHost.Current));
            AndroidHost.Item("mylist1", 1);
            Phone.Screen<StoryPage>();
            Assert.StartsWith("The girl and the moon", Text("txtStory"));
            // ClickText taps the word "moon" inside the story text. The tap must both fill
            // txtTranslate with "word: meaning" and speak the word.
            Assert.True(AndroidHost.ClickText("txtStory", "moon"));
            Assert.Equal("moon: ماه", Text("txtTranslate"));
            Assert.Contains(AndroidHost.Log, l => l == "TTS: moon");
        }

        [Fact]
        public void MyStories_AfterAPurchase_AddsAPersianStory_ThatTheListShowsAndOpens()
        {
            Phone.Start();
            AndroidHost.Item("liste", 1);
            // Row 8 stays on StoryList until "mybag2" is in SplashScreen.Dic3, which this test
            // adds for itself.
            AndroidHost.Item("listStory", 8);
            Assert.IsType<StoryList>(AndroidHost.Current);
            SplashScreen.Dic3.Add("mybag2");
            try
            {
                AndroidHost.Item("listStory", 8);
                Phone.Screen<MyStoryList>();
                Assert.Equal(1, ((ListView)AndroidHost.Find("listView1")).Adapter.Count);
                AndroidHost.Click("btn2");
                Phone.Screen<AddStory>();
                AndroidHost.SetText("txtTitle", "داستان من");
                AndroidHost.SetText("txtText", "من یک book دارم");
                AndroidHost.Click("btn_send");
                Phone.Screen<MyStoryList>();
                // The list held one story, so the new one is saved as Story_2; its title is added
                // to MyStory.txt as "Story_2/title" and its text to Stories/Story_2.txt.
                Assert.Equal("Story_2/داستان من", File.ReadAllLines(AppData("MyStory.txt")).Last());
                // The saved text may begin with a byte order mark, which is trimmed before
                // comparing.
                Assert.Equal("من یک book دارم", File.ReadAllText(AppData("Stories/Story_2.txt")).TrimStart('\uFEFF'));
                AndroidHost.Item("listView1", 1);
                Phone.Screen<StoryPage>();
                Assert.Equal("داستان من", Text("textView1"));
                Assert.Equal("من یک book دارم", Text("txtStory").TrimStart('\uFEFF'));
                AndroidHost.Back();
                AndroidHost.LongItem("listView1", 1);
                Assert.Equal("حذف", Text("button1"));
            }
            finally
            {
                // Dic3 is static, so the added entry is removed even when an assertion fails,
                // leaving later tests with the state they expect.
                SplashScreen.Dic3.Remove("mybag2");
            }
        }

        [Fact]
        public void Dictionary_LooksUpAllFourDirections_SpeaksTheWord_AndTheMicSaysWhenAWordIsNotFound()
        {
            Phone.Start();
            AndroidHost.Item("liste", 7);
            Phone.Screen<English_Course.Dictionary>();
            // Waits until no dialog is open before typing into the four boxes.
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Dialogs.Count == 0, 5000));
            AndroidHost.SetText("txtBox0", "book");
            AndroidHost.SetText("txtBox1", "books");
            AndroidHost.SetText("txtBox2", "سگ");
            AndroidHost.SetText("txtBox3", "بزرگ");
            AndroidHost.Click("button1");
            // The four results checked here: the inflected "books" shows its root "book" and
            // meaning, "book" gets an English definition, "سگ" is looked up in reverse and ends in
            // "dog", and "بزرگ" yields the Persian synonym "وسیع".
            Assert.True(Shows("textViewResult1", "Root: book\nکتاب"));
            Assert.Contains("Defn: A set of printed pages", Text("textViewResult0"));
            Assert.EndsWith("dog", Text("textViewResult8"));
            Assert.Contains("وسیع", Text("textViewResult3"));
            AndroidHost.Click("btnSpeak");
            Assert.Contains(AndroidHost.Log, l => l == "TTS: book");
            AndroidHost.Click("btnMIC1");
            // Say feeds "xyzzy" to the mic as recognised speech, and the unknown word must show
            // "NotFound".
            Assert.True(AndroidHost.Say("xyzzy"));
            Assert.True(Shows("textViewResult1", "NotFound"));
            AndroidHost.SetText("txtBox3", " "); // a lone space is looked up as nothing
            AndroidHost.Click("button1");
            // Success here means button1 is enabled again once the lookup has finished.
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Find("button1").Enabled, 5000));
        }

        static Translate Translator()
        {
            // Phone.Start() runs first so that the dictionary data is installed before Translate
            // is built.
            Phone.Start();
            return new Translate(false);
        }

        [Fact]
        public void Translate_FindsEveryLineOfADictionary_JoiningAWordsMeanings_AndSaysNotFound()
        {
            Translate tr = Translator();
            // The capitalised "Book" is still found. DictionaryTR returns a word's meanings joined
            // by ';', and for "walk" the second of them is checked.
            Assert.Equal("کتاب، رزرو کردن", tr.Dictionary("Book"));
            Assert.Equal("زن", tr.Dictionary("woman"));
            Assert.Equal("قدم زدن", tr.DictionaryTR("walk").Split(';')[1]);
            // An unknown word makes both StemMeaning and StemSearch return the literal "NotFound",
            // not an empty string.
            Assert.Equal("NotFound", tr.StemMeaning("xyzzy"));
            Assert.Equal("NotFound", tr.StemSearch("xyzzy"));
        }

        [Fact]
        public void Translate_FindsTheRootOfInflectedWords()
        {
            Translate tr = Translator();
            // Each inflection is reduced to a dictionary word: playing to play, making to make,
            // studies to study, leaves to leaf and walked to walk. StemSearch prefixes the meaning
            // with "Root: " and the root, followed by a newline.
            Assert.Equal("بازی کردن", tr.StemMeaning("playing"));
            Assert.Equal("ساختن", tr.StemMeaning("making"));
            Assert.Equal("مطالعه کردن", tr.StemMeaning("studies"));
            Assert.Equal("Root: leaf\nبرگ", tr.StemSearch("leaves"));
            Assert.Equal("Root: walk\nراه رفتن;قدم زدن", tr.StemSearch("walked"));
        }

        [Fact]
        public void Translate_LooksPersianWordsUpBackwards_AndGivesTheirPersianSynonyms()
        {
            Translate tr = Translator();
            // A reverse lookup returns the Persian word in <b> tags followed by its English
            // meanings, and "" for a word it doesn't know. GameData gives synonyms split on the
            // Arabic comma, never including the word that was asked.
            Assert.Equal("<b>بزرگ</b>big, large", tr.IddiaAnaliz("بزرگ"));
            Assert.Equal("<b>دوست</b>friend", tr.PartOfSpeechs("دوست"));
            Assert.Equal("", tr.IddiaAnaliz("ناشناخته"));
            string[] synonyms = tr.GameData("بزرگ").Split('،');
            Assert.Contains("درشت", synonyms);
            Assert.Contains("وسیع", synonyms);
            Assert.DoesNotContain("بزرگ", synonyms);
        }
    }
}
