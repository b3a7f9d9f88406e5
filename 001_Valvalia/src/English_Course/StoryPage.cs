/*
 * Shows a story read from a text file and makes each word tappable: a tap puts the word and its
 * meaning under the story and speaks the word. An intent reaches the page in one of two forms: the
 * user's own story (key2, key3) or a story from a level list (Path, StoryName, Title, Key). The
 * form decides both the file path and where Back goes. The speaker button reads the whole story
 * aloud when text to speech is available.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;

namespace English_Course
{
    [Activity(Label = "داستان", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@android:style/Theme.DeviceDefault.Light")]
    public class StoryPage : Activity
    {
        private TextView txtTitle;
        private TextView txtStory;
        private TextView txtTranslate;
        private Translate TrClass;
        private ImageButton btnSpeaker;
        private Speaker sp;
        private string code = "";
        private string level = "";
        private int Selection;
        private bool isMyStory;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.StoryPage);

            txtTitle = FindViewById<TextView>(Resource.Id.textView1);
            txtStory = FindViewById<TextView>(Resource.Id.txtStory);
            btnSpeaker = FindViewById<ImageButton>(Resource.Id.btnSpeaker);
            txtTranslate = FindViewById<TextView>(Resource.Id.txtTranslate);

            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string localPath;

            // key2 picks the branch. In the other branch Key must be present, because null cannot
            // be cast to int.
            if (Intent.Extras.Get("key2") != null)
            {
                isMyStory = true;
                code = (string)Intent.Extras.Get("key2");
                Title = (string)Intent.Extras.Get("key3");
                // Own stories are read from ApplicationData/Stories/<code>.txt, level stories from
                // ApplicationData/<code>/<code>.txt.
                localPath = Path.Combine(folder, "Stories", code + ".txt");
            }
            else
            {
                code = (string)Intent.Extras.Get("Path");
                Title = (string)Intent.Extras.Get("StoryName");
                level = (string)Intent.Extras.Get("Title");
                Selection = (int)Intent.Extras.Get("Key");
                localPath = Path.Combine(folder, code, code + ".txt");
            }

            txtTitle.Text = Title;
            // The shared font goes on the title only when the language is en.
            if (SplashScreen.Lang == "en")
            {
                txtTitle.Typeface = SplashScreen.font;
            }

            string story;
            // StreamReader throws when the file is missing, so the page does not open.
            using (StreamReader reader = new StreamReader(localPath))
            {
                story = reader.ReadToEnd();
            }

            TrClass = new Translate(false);
            SpannableString ss = new SpannableString(story);
            int start = -1;
            // The loop runs one step past the end, where n == story.Length counts as a non-letter,
            // so a word that ends the text still gets its span.
            for (int n = 0; n <= story.Length; n++)
            {
                // Letters and apostrophes make up a word, so "don't" is one span; spaces, digits
                // and punctuation end it.
                bool letter = n < story.Length && (char.IsLetter(story[n]) || story[n] == '\'');
                if (letter && start < 0)
                {
                    start = n;
                }
                else if (!letter && start >= 0)
                {
                    // In "Hi, Tom" the spans cover 0–2 ("Hi") and 4–7 ("Tom"). ExclusiveExclusive
                    // keeps a span from growing over text inserted at its ends.
                    ss.SetSpan(new WordSpan(this, story.Substring(start, n - start)), start, n, SpanTypes.ExclusiveExclusive);
                    start = -1;
                }
            }
            txtStory.SetText(ss, TextView.BufferType.Spannable);
            // Without LinkMovementMethod the TextView would not pass taps on to the
            // ClickableSpans.
            txtStory.MovementMethod = LinkMovementMethod.Instance;

            sp = new Speaker();
            btnSpeaker.Click += BtnSpeaker_Click;
        }

        // A tapped word shows its meaning (and is spoken).
        public void ShowMeaning(string word)
        {
            // The word is looked up through StemMeaning exactly as it appears in the text,
            // apostrophes and capitals included.
            txtTranslate.Text = word + ": " + TrClass.StemMeaning(word);
            sp.Speak(word);
        }

        private class WordSpan : ClickableSpan
        {
            private StoryPage page;
            private string word;

            public WordSpan(StoryPage page, string word)
            {
                this.page = page;
                this.word = word;
            }

            /// <summary>
            /// Each span keeps its own word, so a tap needs no position lookup.
            /// </summary>
            public override void OnClick(View widget)
            {
                page.ShowMeaning(word);
            }
        }

        private void BtnSpeaker_Click(object sender, EventArgs e)
        {
            if (SplashScreen.isSpeakerOK)
            {
                // The whole story is spoken in one call.
                sp.Speak(txtStory.Text);
            }
            else
            {
                Toast.MakeText(this, "Text to speech is not available.", ToastLength.Short).Show();
            }
        }

        public override void OnBackPressed()
        {
            // base.OnBackPressed finishes the page. Speech is then stopped, and the list page is
            // started again; a level story passes level and Selection back with it.
            base.OnBackPressed();
            sp.Stop();
            Intent j;
            if (isMyStory)
            {
                j = new Intent(this, typeof(MyStoryList));
            }
            else
            {
                j = new Intent(this, typeof(StoryListSub));
                j.PutExtra("level", level);
                j.PutExtra("Selection", Selection);
            }
            StartActivity(j);
            Finish();
        }
    }
}
