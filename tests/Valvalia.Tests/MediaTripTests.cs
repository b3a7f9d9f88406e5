// Music, films, conversations, best dialogs and English in travel: each job from MainPage's row on the sample data of the
// free packs free06-free10, then the rules the pages rest on (time lines, the line shown at a time, the phrasebook's nearest match).
using System.Linq;
using Android.App;
using Android.Widget;
using English_Course;
using Xunit;

namespace Valvalia.Tests
{
    /// <summary>
    /// Nearly every test here starts a fresh install and drives the app by view ids through
    /// AndroidHost, then checks the host's log lines or the text a view shows; the time-line test
    /// instead calls the page's method directly.
    /// </summary>
    public class MediaTripTests
    {
        static string Text(string id) => ((TextView)AndroidHost.Find(id)).Text;

        /// <summary>
        /// Counts the items in the ListView's adapter; the cast throws if the id names some other
        /// kind of view.
        /// </summary>
        static int Rows(string listId) => ((ListView)AndroidHost.Find(listId)).Adapter.Count;

        /// <summary>
        /// Polls for an exact log line for up to 5000 ms and returns false on timeout, so the
        /// Assert.True around it fails with a message instead of throwing.
        /// </summary>
        static bool Logged(string line) => AndroidHost.WaitFor(() => AndroidHost.Log.Contains(line), 5000);

        /// <summary>
        /// The type pattern makes a missing view or a non-TextView count as "not shown yet", so
        /// polling carries on through a page that is still loading.
        /// </summary>
        static bool Shows(string id, string text) => AndroidHost.WaitFor(() => AndroidHost.Find(id) is TextView t && t.Text == text, 5000);

        // MainPage row -> list -> sub list -> page; waits until the page has loaded its text (the view shown once it has).
        static void Open(int row, string list, string subList, string loaded)
        {
            // Every Open starts from a fresh install, so tests never share the state of an earlier
            // one.
            Phone.Start();
            AndroidHost.Item("liste", row);
            AndroidHost.Item(list, 0);
            // First throws if Describe has no line for row 0. An empty list therefore fails here,
            // as does a first row that carries that text.
            Assert.DoesNotContain("برای دانلود لمس کنید", AndroidHost.Describe(AndroidHost.Current).Split('\n').First(l => l.Trim().StartsWith("[0]")));
            AndroidHost.Item(subList, 0);
            // The page counts as loaded only once the view named by loaded exists; on timeout the
            // current screen's description becomes the failure message.
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Find(loaded) != null, 5000), AndroidHost.Describe(AndroidHost.Current));
        }

        [Fact]
        public void Music_PlaysTheSong_ShowsTheLinesTranslation_SeeksAndTellsAWordsMeaning()
        {
            // Row 4 of the main menu is the music list (see StartTests' screen table); frameL
            // appears once the song's page has loaded.
            Open(4, "listView1", "music_list_sub", "frameL");
            Phone.Screen<MusicPage>();
            AndroidHost.Click("mybtn");
            Assert.True(Logged("MediaPlayer: play mus1Music2.txt"));
            Assert.True(Shows("txt2", "آب زندگی است"));
            // Seeking seekbarx to 13 lands inside the sample's second timed line, so txt2 switches
            // to that line's translation.
            AndroidHost.Seek("seekbarx", 13);
            Assert.True(Shows("txt2", "باران روی خانه می بارد"));
            AndroidHost.Click("mybtn");
            // ClickText reports whether the word was found in myTxt; once tapped, myTxt shows the
            // word's meaning instead.
            Assert.True(AndroidHost.ClickText("myTxt", "Water"));
            Assert.True(Shows("myTxt", "آب"));
        }

        [Fact]
        public void Film_FromMainPagesFilmRow_PlaysTheVideoWithItsSubtitles()
        {
            // Row 12 is the film list.
            Open(12, "ListFilmO", "listView1", "framelay");
            Phone.Screen<FilmPage>();
            AndroidHost.Click("imageButtonStart");
            // Only the start and end of the log line are fixed, so the folder the video is played
            // from can vary.
            Assert.Contains(AndroidHost.Log, l => l.StartsWith("video: start") && l.EndsWith("film1/film1V.mp4"));
            Assert.True(Shows("texttranslate", "سلام دوست من"));
            // buttonNext moves to the next subtitle line, which changes the translation shown.
            AndroidHost.Click("buttonNext");
            Assert.True(Shows("texttranslate", "این خانه من است"));
        }

        [Fact]
        public void Conversation_PlaysSentenceAfterSentence_WithItsExamHidden_AndTellsAWordsMeaning()
        {
            // Row 2 is the conversation list. toggleButton2 must not exist here, so the exam
            // control stays hidden.
            Open(2, "lvItems", "listView1", "LayoutOut");
            Assert.Null(AndroidHost.Find("toggleButton2"));
            // imgbtn plays the current sentence and imgbtnF moves on, so the logged files go from
            // conv11 to conv12.
            AndroidHost.Click("imgbtn");
            Assert.True(Logged("MediaPlayer: play conv11.mp3"));
            AndroidHost.Click("imgbtnF");
            Assert.True(Logged("MediaPlayer: play conv12.mp3"));
            AndroidHost.Click("imgbtn");
            Assert.True(AndroidHost.ClickText("textView1", "book"));
            // The meaning shown keeps the ';' between the word's first meaning and the rest.
            Assert.True(Shows("textView1", "کتاب;دفتر، رزرو کردن"));
        }

        [Fact]
        public void BestDialogs_PlaysDialogsAtRandom_AndAFilmsLinesOneByOne()
        {
            Phone.Start();
            AndroidHost.Item("liste", 8);
            Phone.Screen<BestDialogs>();
            AndroidHost.Click("actionButton");
            // The dialog is picked at random, so either sample file is accepted.
            Assert.Contains(AndroidHost.Log, l => l == "MediaPlayer: play 1.mp3" || l == "MediaPlayer: play 2.mp3");
            AndroidHost.Click("actionButton");
            AndroidHost.Item("ListView1", 0);
            Phone.Screen<BestDialogsM>();
            // The first film in ListView1 has two lines, and tapping row 1 plays the second line's
            // own file.
            Assert.Equal(2, Rows("listStory"));
            AndroidHost.Item("listStory", 1);
            Assert.True(Logged("MediaPlayer: play 2.wav"));
        }

        [Fact]
        public void EnglishInTravel_SpeaksATopicsPhrase_AndTheTalkingPhrasebookTranslatesBothWays()
        {
            Phone.Start();
            AndroidHost.Item("liste", 5);
            AndroidHost.Item("list", 0);
            Phone.Screen<EnglishTripM>();
            // Topic 0 has no tglYou, while topic 1 lists two phrases that tglHim narrows down to
            // one.
            Assert.Null(AndroidHost.Find("tglYou"));
            AndroidHost.Back();
            AndroidHost.Item("list", 1);
            Phone.Screen<EnglishTripM>();
            Assert.Equal(2, Rows("listStory"));
            AndroidHost.Item("listStory", 0);
            // The tapped phrase is spoken aloud, and the host logs what was spoken.
            Assert.True(Logged("TTS: I would like a room."));
            AndroidHost.Click("tglHim");
            Assert.Equal(1, Rows("listStory"));
            AndroidHost.Back();
            AndroidHost.Click("imageButton2");
            Phone.Screen<EnglishTripConv>();
            // voice turns English speech into a "ترجمه:" answer, and Chat turns Persian into an
            // "English:" answer; bubbles are added in the order the phrases were said.
            AndroidHost.Click("voice");
            AndroidHost.Say("how much is it?");
            AndroidHost.Click("Chat");
            AndroidHost.Say("این کلید شماست.");
            var bubbles = ((LinearLayout)AndroidHost.Find("linearLayoutMain"));
            Assert.Equal(new[] { "ترجمه: قیمتش چند است؟", "English: Here is your key." },
                Enumerable.Range(0, bubbles.ChildCount).Select(i => ((TextView)bubbles.GetChildAt(i)).Text));
        }

        [Fact]
        public void TimeLines_AreMinutesSecondsAndFraction_ReadAsMilliseconds()
        {
            // "01:05.5" → 1 min = 60000 + 5 s = 5000 + 0.5 s = 500 → 65500 ms; "00:12" → 12 × 1000
            // = 12000.
            Assert.Equal(65500, new MusicPage().GetSeconds("01:05.5"));
            Assert.Equal(12000, new FilmPage().GetSeconds("00:12"));
        }

        [Fact]
        public void Phrasebook_WithoutAnExactMatch_AnswersThePhraseSharingMostWords()
        {
            // Only one phrase is said, so its answer is the first child of linearLayoutMain.
            Phone.Start();
            AndroidHost.Item("liste", 5);
            AndroidHost.Click("imageButton2");
            AndroidHost.Click("voice");
            AndroidHost.Say("where is airport");
            var bubbles = ((LinearLayout)AndroidHost.Find("linearLayoutMain"));
            Assert.Equal("فرودگاه کجاست؟", ((TextView)bubbles.GetChildAt(0)).Text);
        }
    }
}
