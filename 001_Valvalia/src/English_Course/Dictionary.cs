/*
 * Runs a dictionary screen with four lookup boxes, each tied to calls on one shared Translate
 * instance: box 0 to TranslateText, box 1 to StemSearch and DictionaryTR, box 2 to IddiaAnaliz and
 * PartOfSpeechs, and box 3 to GameData. OnCreate shows or hides panels and download buttons
 * depending on which dictionary files exist on disk. It then builds the Translate object on a
 * worker thread behind a progress dialog. A lookup starts from the main button or from a mic
 * button, whose speech result comes back through OnActivityResult into the matching DoCheck
 * method. Each lookup runs its Translate calls on a new thread, stores the strings in the shared
 * results array, and posts back with RunOnUiThread to show them under the panel headers and
 * re-enable the controls; the download buttons hand off to the Download activity and finish this
 * one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Speech;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AlertDialog = Android.App.AlertDialog;

namespace English_Course
{
    /// <summary>
    /// The screen is fixed to portrait with the light device-default theme, and the same label text
    /// is also assigned to Title at runtime when the UI language is not English.
    /// </summary>
    [Activity(Label = "دیکشنری", Theme = "@android:style/Theme.DeviceDefault.Light",
        ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class Dictionary : Activity
    {
        private string[][] mydic;

        private string[][] EnglishDic;
        private string[][] FarsiDic;

        /// <summary>
        /// Request codes that pair each RecordVoice method with its branch in OnActivityResult:
        /// VOICE0 with box 0, VOICE with box 1, VOICE2 with box 2 and VOICE3 with box 3. The values
        /// must stay distinct, because each result is routed only by its code.
        /// </summary>
        private const int VOICE = 10;
        private const int VOICE2 = 11;
        private const int VOICE3 = 13;
        private const int VOICE0 = 12;

        /// <summary>
        /// Request code checked in OnActivityResult; a result carrying it opens the system locale
        /// settings.
        /// </summary>
        private readonly int NeedLang;

        private TextView textViewResult9;
        private TextView textViewResult8;
        private TextView textViewResult3;
        private TextView textViewResult2;
        private TextView textViewResult1;
        private TextView textViewResult0;
        private EditText txtBox0;
        private EditText txtBox1;
        private EditText txtBox2;
        private EditText txtBox3;
        private LinearLayout lnEnEn;
        private LinearLayout lnEnFa;
        private LinearLayout lnFaEn;
        private LinearLayout lnFaFa;
        private RelativeLayout enenHolder;
        private RelativeLayout enfaHolder;
        private RelativeLayout fafaHolder;
        private RelativeLayout faenHolder;
        private Button btn1;
        private Button btnDImage;
        private Button btnDEnEn;
        private Button btnDEnFa;
        private ScrollView scroll_view;
        private ImageView imgWord;
        private ProgressDialog progress;
        /// <summary>
        /// Shared slots written by worker threads and read on the UI thread: 0 StemSearch, 1
        /// DictionaryTR, 2 IddiaAnaliz, 3 PartOfSpeechs, 4 GameData, 5 TranslateText. A slot keeps
        /// its last value until the same lookup runs again, and Btn1_Click relies on that when a
        /// box is unchanged.
        /// </summary>
        private string[] results = new string[6];
        private View actionBar;
        /// <summary>
        /// Created by LoadTranslator on a worker thread and null until then, so every lookup
        /// depends on the progress dialog blocking input until loading finishes.
        /// </summary>
        private Translate TrClass;
        private Button btnClose;
        /// <summary>
        /// Text-to-speech helper; it stays null if its constructor throws in OnCreate.
        /// </summary>
        private Speaker sp;
        private bool IsTTSsupport;
        private FrameLayout foot;
        private ListView _lvPurchsedItems;
        private ImageButton btnMIC0;
        private ImageButton btnMIC1;
        private ImageButton btnMIC2;
        private ImageButton btnMIC3;
        private ScrollView linBack;
        /// <summary>
        /// Last connectivity answer, cached by CheckIsOnline.
        /// </summary>
        private bool isOnline;
        /// <summary>
        /// Raw text of txtBox0 to txtBox3 as of the last finished Btn1_Click lookup, in the same
        /// index order as the boxes; a box whose text still matches is not looked up again.
        /// </summary>
        private string[] LastSearch = new string[4];
        /// <summary>
        /// Hold the most recently built popups so that their close handlers can dismiss them; each
        /// Show call replaces the reference.
        /// </summary>
        private PopupWindow popupWindowHelp;
        private PopupWindow popupWindow;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // SetContentView must come before the FindViewById calls, which search the inflated
            // layout.
            SetContentView(Resource.Layout.Dictionary);

            btnMIC0 = FindViewById<ImageButton>(Resource.Id.btnMIC0);
            btnMIC1 = FindViewById<ImageButton>(Resource.Id.btnMIC1);
            btnMIC2 = FindViewById<ImageButton>(Resource.Id.btnMIC2);
            btnMIC3 = FindViewById<ImageButton>(Resource.Id.btnMIC3);
            lnEnEn = FindViewById<LinearLayout>(Resource.Id.lnEnEn);
            lnEnFa = FindViewById<LinearLayout>(Resource.Id.lnEnFa);
            lnFaEn = FindViewById<LinearLayout>(Resource.Id.lnFaEn);
            lnFaFa = FindViewById<LinearLayout>(Resource.Id.lnFaFa);
            enenHolder = FindViewById<RelativeLayout>(Resource.Id.layoutEnEn);
            enfaHolder = FindViewById<RelativeLayout>(Resource.Id.layoutEnFa);
            fafaHolder = FindViewById<RelativeLayout>(Resource.Id.layoutFaFa);
            faenHolder = FindViewById<RelativeLayout>(Resource.Id.layoutFaEn);
            btn1 = FindViewById<Button>(Resource.Id.button1);
            Button btnSpeak = FindViewById<Button>(Resource.Id.btnSpeak);
            btnDImage = FindViewById<Button>(Resource.Id.btnDImage);
            btnDEnEn = FindViewById<Button>(Resource.Id.btnDEnEn);
            btnDEnFa = FindViewById<Button>(Resource.Id.btnDEnFa);
            textViewResult3 = FindViewById<TextView>(Resource.Id.textViewResult3);
            textViewResult9 = FindViewById<TextView>(Resource.Id.textViewResult9);
            textViewResult8 = FindViewById<TextView>(Resource.Id.textViewResult8);
            textViewResult2 = FindViewById<TextView>(Resource.Id.textViewResult2);
            textViewResult1 = FindViewById<TextView>(Resource.Id.textViewResult1);
            textViewResult0 = FindViewById<TextView>(Resource.Id.textViewResult0);
            txtBox0 = FindViewById<EditText>(Resource.Id.txtBox0);
            txtBox1 = FindViewById<EditText>(Resource.Id.txtBox1);
            txtBox2 = FindViewById<EditText>(Resource.Id.txtBox2);
            txtBox3 = FindViewById<EditText>(Resource.Id.txtBox3);
            imgWord = FindViewById<ImageView>(Resource.Id.imWord);
            scroll_view = FindViewById<ScrollView>(Resource.Id.scroll_view);
            linBack = FindViewById<ScrollView>(Resource.Id.linBack);

            // Caps the text in each box at 20 characters.
            txtBox0.SetFilters(new IInputFilter[] {new InputFilterLengthFilter(20)});
            txtBox1.SetFilters(new IInputFilter[] {new InputFilterLengthFilter(20)});
            txtBox2.SetFilters(new IInputFilter[] {new InputFilterLengthFilter(20)});
            txtBox3.SetFilters(new IInputFilter[] {new InputFilterLengthFilter(20)});

            // A Dark theme gets the dark gradient; any other MyTheme value gets the light one.
            if (SplashScreen.MyTheme == "Dark") {
                linBack.SetBackgroundResource(Resource.Drawable.background_gradient);
            } else {
                linBack.SetBackgroundResource(Resource.Drawable.background_gradient_light);
            }

            // The English UI applies the shared font from SplashScreen; other languages keep the
            // default typefaces and get localized labels further down.
            if (SplashScreen.Lang == "en")
            {
                btnDEnEn.Typeface = SplashScreen.font;
                btnDImage.Typeface = SplashScreen.font;
                btn1.Typeface = SplashScreen.font;
                btnSpeak.Typeface = SplashScreen.font;
                textViewResult1.Typeface = SplashScreen.font;
                textViewResult2.Typeface = SplashScreen.font;
                textViewResult3.Typeface = SplashScreen.font;
                textViewResult8.Typeface = SplashScreen.font;
                textViewResult9.Typeface = SplashScreen.font;
                txtBox2.Typeface = SplashScreen.font;
                txtBox3.Typeface = SplashScreen.font;
            }

            // Starts from the state where no dictionary is present: all download buttons shown and
            // all result panels hidden. The file checks below then reveal what is installed.
            btnDEnEn.Visibility = ViewStates.Visible;
            btnDEnFa.Visibility = ViewStates.Visible;
            btnDImage.Visibility = ViewStates.Visible;
            lnEnEn.Visibility = ViewStates.Gone;
            lnEnFa.Visibility = ViewStates.Gone;
            lnFaEn.Visibility = ViewStates.Gone;
            enenHolder.Visibility = ViewStates.Gone;
            fafaHolder.Visibility = ViewStates.Gone;
            enfaHolder.Visibility = ViewStates.Gone;
            faenHolder.Visibility = ViewStates.Gone;

            // A non-English UI replaces the button labels and the title with localized strings.
            if (SplashScreen.Lang != "en")
            {
                btnDEnEn.Text = GetString(Resource.String.downloadEnEn);
                btnDEnFa.Text = GetString(Resource.String.downloadEnFa);
                btnDImage.Text = GetString(Resource.String.downloadImage);
                Title = "دیکشنری";
                btn1.Text = GetString(Resource.String.TranslationReady2);
                btnSpeak.Text = GetString(Resource.String.speak2);
            }

            // The picture stays hidden until a lookup finds an image for the word.
            imgWord.Visibility = ViewStates.Gone;

            // The EnEn file is looked up under ApplicationData, with DestEnEn appended by plain
            // concatenation rather than Path.Combine before the file name is joined. When the file
            // is present, its input row and result views show and its download button hides.
            if (System.IO.File.Exists(System.IO.Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Download.DestEnEn,
                Download.fileNameEnEn)))
            {
                lnEnEn.Visibility = ViewStates.Visible;
                textViewResult1.Visibility = ViewStates.Visible;
                textViewResult2.Visibility = ViewStates.Visible;
                textViewResult3.Visibility = ViewStates.Visible;
                btnDEnEn.Visibility = ViewStates.Gone;
            }

            // The EnFa file is looked up under the Personal folder instead, and its presence shows
            // both the lnEnFa and lnFaEn rows.
            if (System.IO.File.Exists(System.IO.Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + Download.DestEnFa,
                Download.fileNameEnFa)))
            {
                btnDEnFa.Visibility = ViewStates.Gone;
                lnEnFa.Visibility = ViewStates.Visible;
                lnFaEn.Visibility = ViewStates.Visible;
                textViewResult1.Visibility = ViewStates.Visible;
                textViewResult2.Visibility = ViewStates.Visible;
            }

            // Only the download button depends on the image pack; imgWord itself is shown later by
            // ShowWordImage when a matching picture exists.
            if (System.IO.File.Exists(System.IO.Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Download.Dest,
                Download.fileName)))
            {
                btnDImage.Visibility = ViewStates.Gone;
            }

            // The four-argument Show builds a dialog that cannot be cancelled, so the screen stays
            // blocked until LoadTranslator dismisses it. progress must be assigned before the
            // thread starts, because DismissProgress reads it.
            if (SplashScreen.Lang == "en")
            {
                progress = ProgressDialog.Show(this, GetString(Resource.String.wordlist), GetString(Resource.String.warningdl), false);
            }
            else
            {
                progress = ProgressDialog.Show(this, GetString(Resource.String.wordlist2), GetString(Resource.String.warningdl), false);
            }

            // Building Translate runs off the UI thread so that the dialog can render while it
            // loads.
            new System.Threading.Thread(LoadTranslator).Start();

            // If the speech helper fails to build, sp stays null and IsTTSsupport is false.
            try
            {
                sp = new Speaker();
            } catch
            {
                IsTTSsupport = false;
            }

            btn1.Click += Btn1_Click;
            btnSpeak.Click += BtnSpeak_Click;
            btnMIC1.Click += BtnMIC1_Click;
            btnMIC2.Click += BtnMIC2_Click;
            btnMIC0.Click += BtnMIC0_Click;
            btnMIC3.Click += BtnMIC3_Click;
            btnDEnEn.Click += BtnDEnEn_Click;
            btnDEnFa.Click += BtnDEnFa_Click;
            btnDImage.Click += BtnDImage_Click;

            // The custom action bar view is wrap-content in both directions (the -2 values) and
            // pinned to the right. Its btnClose button opens the help popup.
            actionBar = LayoutInflater.Inflate(Resource.Layout.dictionarytop, null);
            ActionBar.SetCustomView(actionBar, new ActionBar.LayoutParams(-2, -2, GravityFlags.CenterVertical | GravityFlags.Right));
            ToggleDisplayOption(ActionBarDisplayOptions.ShowCustom);

            ((ImageButton) actionBar.FindViewById(Resource.Id.btnClose)).Click += ActionBarButton_Click;

            // Boxes 0 and 1 get the letters-only text handlers.
            txtBox0.TextChanged += TxtBox0_TextChanged;
            txtBox1.TextChanged += TxtBox1_TextChanged;
        }

        /// <summary>
        /// Runs on the worker thread started in OnCreate. The dismissal is posted to the UI thread
        /// because the dialog must only be touched there.
        /// </summary>
        private void LoadTranslator()
        {
            TrClass = new Translate(true);
            this.RunOnUiThread(DismissProgress);
        }

        private void DismissProgress()
        {
            progress.Dismiss();
        }

        /// <summary>
        /// Drops the last num characters, so ("apples", 1) gives "apple". Null or empty input
        /// yields an empty string; a num larger than the length, or negative, makes String.Remove
        /// throw.
        /// </summary>
        public string RemoveLastChar(string s, int num)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            
            var num3 = s.Length - num;
            return s.Remove(num3);
        }
        
        /// <summary>
        /// Routes speech results by request code. Each branch takes the recognizer's candidate
        /// list, cuts the first entry to 500 characters and hands it to the DoCheck method for that
        /// box. An OK result with no candidates just clears the box, and cancelled or failed
        /// results change nothing.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Android.App.Result resultVal, Intent data)
        {
            if (requestCode == VOICE0)
            {
                if (resultVal == Result.Ok)
                {
                    IList<string> matches = data.GetStringArrayListExtra(RecognizerIntent.ExtraResults);
                    if (matches.Count == 0)
                    {
                        txtBox0.Text = "";
                    }
                    else
                    {
                        // matches[0] is the candidate the recognizer ranks highest.
                        string recognised = matches[0];
                        if (recognised.Length > 500)
                            recognised = recognised.Substring(0, 500);
                        DoCheck0(recognised);
                    }
                }
            }

            if (requestCode == VOICE)
            {
                if (resultVal == Result.Ok)
                {
                    IList<string> matches = data.GetStringArrayListExtra(RecognizerIntent.ExtraResults);
                    if (matches.Count == 0)
                    {
                        txtBox1.Text = "";
                    }
                    else
                    {
                        string recognised = matches[0];
                    
                        if (recognised.Length > 500)
                            recognised = recognised.Substring(0, 500);
                        DoCheck(recognised);
                    }
                }
            }

            if (requestCode == VOICE2)
            {
                if (resultVal == Result.Ok)
                {
                    IList<string> matches = data.GetStringArrayListExtra(RecognizerIntent.ExtraResults);
                    if (matches.Count == 0)
                    {
                        txtBox2.Text = "";
                    }
                    else
                    {
                        string recognised = matches[0];
                        if (recognised.Length > 500)
                            recognised = recognised.Substring(0, 500);
                        DoCheck2(recognised);
                    }
                }
            }

            if (requestCode == VOICE3)
            {
                if (resultVal == Result.Ok)
                {
                    IList<string> matches = data.GetStringArrayListExtra(RecognizerIntent.ExtraResults);
                    if (matches.Count == 0)
                    {
                        txtBox3.Text = "";
                    }
                    else
                    {
                        string recognised = matches[0];
                        if (recognised.Length > 500)
                            recognised = recognised.Substring(0, 500);
                        DoCheck3(recognised);
                    }
                }
            }

            // Any result for NeedLang opens the system locale settings, whatever resultVal is.
            if (requestCode == NeedLang)
            {
                Intent intent = new Intent();
                intent.SetAction(Android.Provider.Settings.ActionLocaleSettings);
                StartActivity(intent);
            }

            // The base call runs last, after every matching branch has handled the result.
            base.OnActivityResult(requestCode, resultVal, data);
        }

        /// <summary>
        /// Launches the platform recognizer for box 0 in free-form English and asks for up to three
        /// candidates. Silence of 2000 ms ends input, and the 15000 ms minimum asks the recognizer
        /// to listen at least that long. The launch can throw, and the mic handlers catch that.
        /// </summary>
        public void RecordVoice0()
        {
            var intent = new Intent(RecognizerIntent.ActionRecognizeSpeech);
            intent.PutExtra(RecognizerIntent.ExtraLanguageModel, RecognizerIntent.LanguageModelFreeForm);
            intent.PutExtra(RecognizerIntent.ExtraPrompt, "Speak Now");
            intent.PutExtra(RecognizerIntent.ExtraSpeechInputCompleteSilenceLengthMillis, 2000);
            intent.PutExtra(RecognizerIntent.ExtraSpeechInputPossiblyCompleteSilenceLengthMillis, 2000);
            intent.PutExtra(RecognizerIntent.ExtraSpeechInputMinimumLengthMillis, 15000);
            intent.PutExtra(RecognizerIntent.ExtraMaxResults, 3);
            intent.PutExtra(RecognizerIntent.ExtraLanguage, Java.Util.Locale.English.ToString());
            StartActivityForResult(intent, VOICE0);
        }

        /// <summary>
        /// Same request as RecordVoice0, but tagged VOICE so that the result fills box 1.
        /// </summary>
        public void RecordVoice()
        {
            var intent = new Intent(RecognizerIntent.ActionRecognizeSpeech);
            intent.PutExtra(RecognizerIntent.ExtraLanguageModel, RecognizerIntent.LanguageModelFreeForm);
            intent.PutExtra(RecognizerIntent.ExtraPrompt, "Speak Now");
            intent.PutExtra(RecognizerIntent.ExtraSpeechInputCompleteSilenceLengthMillis, 2000);
            intent.PutExtra(RecognizerIntent.ExtraSpeechInputPossiblyCompleteSilenceLengthMillis, 2000);
            intent.PutExtra(RecognizerIntent.ExtraSpeechInputMinimumLengthMillis, 15000);
            intent.PutExtra(RecognizerIntent.ExtraMaxResults, 3);
            intent.PutExtra(RecognizerIntent.ExtraLanguage, Java.Util.Locale.English.ToString());
            StartActivityForResult(intent, VOICE);
        }

        /// <summary>
        /// Variant for box 2: there is no minimum listening time, and the tag "en" is passed as the
        /// language, as the preference and as the only-preference extra.
        /// </summary>
        public void RecordVoice2()
        {
            var intent = new Intent(RecognizerIntent.ActionRecognizeSpeech);
            intent.PutExtra(RecognizerIntent.ExtraLanguageModel, RecognizerIntent.LanguageModelFreeForm);
            intent.PutExtra(RecognizerIntent.ExtraPrompt, "Speak Now");
            intent.PutExtra(RecognizerIntent.ExtraSpeechInputCompleteSilenceLengthMillis, 2000);
            intent.PutExtra(RecognizerIntent.ExtraSpeechInputPossiblyCompleteSilenceLengthMillis, 2000);
            intent.PutExtra(RecognizerIntent.ExtraMaxResults, 3);
            string str = "en";
            intent.PutExtra(RecognizerIntent.ExtraLanguage, str);
            intent.PutExtra(RecognizerIntent.ExtraLanguagePreference, str);
            intent.PutExtra(RecognizerIntent.ExtraOnlyReturnLanguagePreference, str);

            StartActivityForResult(intent, VOICE2);
        }

        /// <summary>
        /// Identical to RecordVoice2 except for the VOICE3 request code, which routes the result to
        /// box 3.
        /// </summary>
        public void RecordVoice3()
        {
            var intent = new Intent(RecognizerIntent.ActionRecognizeSpeech);
            intent.PutExtra(RecognizerIntent.ExtraLanguageModel, RecognizerIntent.LanguageModelFreeForm);
            intent.PutExtra(RecognizerIntent.ExtraPrompt, "Speak Now");
            intent.PutExtra(RecognizerIntent.ExtraSpeechInputCompleteSilenceLengthMillis, 2000);
            intent.PutExtra(RecognizerIntent.ExtraSpeechInputPossiblyCompleteSilenceLengthMillis, 2000);
            intent.PutExtra(RecognizerIntent.ExtraMaxResults, 3);
            string str = "en";
            intent.PutExtra(RecognizerIntent.ExtraLanguage, str);
            intent.PutExtra(RecognizerIntent.ExtraLanguagePreference, str);
            intent.PutExtra(RecognizerIntent.ExtraOnlyReturnLanguagePreference, str);

            StartActivityForResult(intent, VOICE3);
        }

        /// <summary>
        /// Puts the recognized text into box 0 and marks the main button busy. It disables that
        /// button and the box's mic so that a second lookup can't start, then runs TranslateText on
        /// a new thread. Back on the UI thread it shows any matching picture, resets the header and
        /// appends the result below it.
        /// </summary>
        public void DoCheck0(string str)
        {
            // Setting Text fires TxtBox0_TextChanged, which may strip characters from the box; the
            // lookup still uses the unfiltered str.
            txtBox0.Text = str;

            if (SplashScreen.Lang == "en")
            {
                btn1.Text = GetString(Resource.String.QuestionGoogle);
            }
            else
            {
                btn1.Text = GetString(Resource.String.QuestionGoogle2);
            }

            btn1.Enabled = false;
            btnMIC0.Enabled = false;

            // Only the Translate call runs on the worker; every view change is posted back through
            // RunOnUiThread.
            new Thread(o =>
            {
                results[5] = TrClass.TranslateText(str);
                RunOnUiThread(delegate
                {
                    imgWord.Visibility = ViewStates.Gone;
                    // imgWord is hidden first, so a picture from an earlier word stays hidden
                    // unless the new word has one.
                    ShowWordImage(str, true);
                    enenHolder.Visibility = ViewStates.Visible;
                    if (SplashScreen.Lang == "en")
                    {
                        btn1.Text = GetString(Resource.String.CheckForMe);
                    }
                    else
                    {
                        btn1.Text = GetString(Resource.String.CheckForMe2);
                    }
                    btn1.Enabled = true;
                    btnMIC0.Enabled = true;
                    textViewResult0.Text = GetString(Resource.String.hadagentasadaf);
                    // The header is written first and then a blank line and the result are added,
                    // so each lookup replaces the previous text instead of piling onto it.
                    textViewResult0.Text = textViewResult0.Text + "\r\n\r\n" + results[5];
                });
            }).Start();
        }

        /// <summary>
        /// Box 1 version of DoCheck0. It runs StemSearch and then DictionaryTR into results[0] and
        /// results[1], and fills textViewResult1 and textViewResult2 under their headers.
        /// </summary>
        public void DoCheck(string str)
        {
            txtBox1.Text = str;

            if (SplashScreen.Lang == "en")
            {
                btn1.Text = GetString(Resource.String.QuestionGoogle);
            }
            else
            {
                btn1.Text = GetString(Resource.String.QuestionGoogle2);
            }

            btn1.Enabled = false;
            btnMIC1.Enabled = false;

            new Thread(o =>
            {
                results[0] = TrClass.StemSearch(str);
                results[1] = TrClass.DictionaryTR(str);
                RunOnUiThread(delegate
                {
                    imgWord.Visibility = ViewStates.Gone;
                    ShowWordImage(str, true);
                    enfaHolder.Visibility = ViewStates.Visible;
                    if (SplashScreen.Lang == "en")
                    {
                        btn1.Text = GetString(Resource.String.CheckForMe);
                    }
                    else
                    {
                        btn1.Text = GetString(Resource.String.CheckForMe2);
                    }

                    btn1.Enabled = true;
                    btnMIC1.Enabled = true;
                    textViewResult1.Text = GetString(Resource.String.tprehitempty);
                    textViewResult2.Text = GetString(Resource.String.tprehitempty2);
                    textViewResult1.Text = textViewResult1.Text + "\r\n\r\n" + results[0];
                    textViewResult2.Text = textViewResult2.Text + "\r\n\r\n" + results[1];
                });
            }).Start();
        }

        /// <summary>
        /// Box 2 lookup: IddiaAnaliz and PartOfSpeechs fill results[2] and results[3], and
        /// ShowFaEnResult renders them on the UI thread.
        /// </summary>
        public void DoCheck2(string str)
        {
            txtBox2.Text = str;

            if (SplashScreen.Lang == "en")
            {
                btn1.Text = GetString(Resource.String.QuestionGoogle);
            }
            else
            {
                btn1.Text = GetString(Resource.String.QuestionGoogle2);
            }

            btn1.Enabled = false;
            btnMIC2.Enabled = false;

            new Thread(o =>
            {
                results[2] = TrClass.IddiaAnaliz(str);
                results[3] = TrClass.PartOfSpeechs(str);
                // With false, ShowWordImage returns before touching any file or view, so this call
                // on the worker thread shows no picture.
                ShowWordImage(results[2] + "\n" + results[3], false);
                RunOnUiThread(ShowFaEnResult);
            }).Start();
        }

        /// <summary>
        /// Box 3 lookup: GameData fills results[4], and ShowFaFaResult renders it and re-enables
        /// btn1 and btnMIC3.
        /// </summary>
        public void DoCheck3(string str)
        {
            txtBox3.Text = str;

            if (SplashScreen.Lang == "en")
            {
                btn1.Text = GetString(Resource.String.QuestionGoogle);
            }
            else
            {
                btn1.Text = GetString(Resource.String.QuestionGoogle2);
            }

            btn1.Enabled = false;
            btnMIC3.Enabled = false;

            new Thread(o =>
            {
                results[4] = TrClass.GameData(str);
                RunOnUiThread(ShowFaFaResult);
            }).Start();
        }

        /// <summary>
        /// Removes at most one space from each end, not all whitespace. For example, "  cat " loses
        /// its trailing space to become "  cat", then one leading space to give " cat".
        /// </summary>
        public string GetRealStr(string str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            if (str.Substring(str.Length - 1, 1) == " ")
            {
                str = str.Remove(str.Length - 1);
            }

            // The length check matters when the input was a single space: after the first step it
            // is empty, and Substring would throw.
            if (str.Length > 0 && str.Substring(0, 1) == " ")
            {
                str = str.Substring(1, str.Length - 1);
            }

            return str;
        }
        
        /// <summary>
        /// After the base teardown, the activity disposes its managed wrapper and requests a full
        /// garbage collection.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            this.Dispose();
            GC.Collect();
        }

        private void ActionBarButton_Click(object a, EventArgs b)
        {
            ShowHelp();
        }

        /// <summary>
        /// Flips one display flag. XOR with the current options inverts only a's bit, and passing a
        /// as the mask applies just that bit. If ShowCustom is off it turns on, and a second call
        /// turns it off again; OnCreate calls this once to show the custom view.
        /// </summary>
        private void ToggleDisplayOption(ActionBarDisplayOptions a)
        {
            ActionBarDisplayOptions g = ActionBar.DisplayOptions ^ a;
            this.ActionBar.SetDisplayOptions(g, a);
        }

        /// <summary>
        /// Builds a fresh help popup on each call: full width (-1), wrap-content height (-2) and
        /// focusable, with a background drawable set so that touches outside can dismiss it. The
        /// Exit button closes it through popupWindowHelp, which always points at the newest popup.
        /// </summary>
        private void ShowHelp()
        {
            LayoutInflater i = (LayoutInflater)GetSystemService(LayoutInflaterService);
            View v = i.Inflate(Resource.Layout.dictionarytop2, null);
            popupWindowHelp = new PopupWindow(v, -1, -2, true);
            popupWindowHelp.Focusable = true;
            popupWindowHelp.SetBackgroundDrawable(new ColorDrawable());
            popupWindowHelp.OutsideTouchable = true;
            popupWindowHelp.AnimationStyle = Resource.Style.windowstyle;
            Button btnClose = (Button)v.FindViewById(Resource.Id.Exit);
            TextView m2 = (TextView)v.FindViewById(Resource.Id.header2);
            TextView m = (TextView)v.FindViewById(Resource.Id.textViewHeader);

            // The English branch changes only the fonts and the body text. Other languages swap in
            // the localized header, close label and body.
            if (SplashScreen.Lang == "en")
            {
                btnClose.Typeface = SplashScreen.font;
                m.Typeface = SplashScreen.font;
                m2.Typeface = SplashScreen.font;
                m2.Text = GetString(Resource.String.helper4);
            }
            else
            {
#pragma warning disable XI0001
                m.Text = GetString(Resource.String.help2);
                btnClose.Text = GetString(Resource.String.btnExit2);
                m2.Text = GetString(Resource.String.helper3);
#pragma warning restore XI0001
            }

            btnClose.Click += PopupHelpClose_Click;

            // The popup is centred over linBack, so it needs that view already attached to the
            // window.
            popupWindowHelp.ShowAtLocation(linBack, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// Looks for a picture of word a in the downloaded image folder. When one is found, it
        /// shows imgWord and loads the picture; otherwise it leaves the view's visibility as the
        /// caller set it. Passing false for b skips everything.
        /// </summary>
        private void ShowWordImage(string a, bool b)
        {
            string fol = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + Download.Dest;
            if (!b)
            {
                return;
            }

            // Probes in this order: the exact name with imgformat; then the lowercase name with
            // its last character removed, so "Apples" tries "apple"; then the lowercase name with
            // imgformat2.
            string fil = a + Download.imgformat;
            string path = System.IO.Path.Combine(fol, fil);
            string word = "";

            if (System.IO.File.Exists(path))
            {
                imgWord.Visibility = ViewStates.Visible;
                word = a;
            }
            else
            {
                fil = RemoveLastChar(a.ToLower(), 1) + Download.imgformat;
                path = System.IO.Path.Combine(fol, fil);
                if (System.IO.File.Exists(path))
                {
                    imgWord.Visibility = ViewStates.Visible;
                    word = RemoveLastChar(a.ToLower(), 1);
                }
                else
                {
                    fil = a.ToLower() + Download.imgformat2;
                    path = System.IO.Path.Combine(fol, fil);
                    if (System.IO.File.Exists(path))
                    {
                        imgWord.Visibility = ViewStates.Visible;
                        // The third probe tests one file name, but the picture it leads to is the
                        // lowercase name plus imgSuffix plus imgformat.
                        word = a.ToLower() + Download.imgSuffix;
                    }
                }
            }

            // The final path is rebuilt from word and its existence is checked again, so a
            // successful probe only loads a picture if this file exists too.
            path = System.IO.Path.Combine(fol, word + Download.imgformat);
            if (System.IO.File.Exists(path))
            {
                Drawable yourDrawable = Drawable.CreateFromPath(path);
                imgWord.SetImageDrawable(yourDrawable);
            }
        }

        /// <summary>
        /// Shown when speech output is unavailable. It reuses a popup layout with the picture
        /// hidden: the first button only dismisses, the second opens the locale settings, and
        /// tapping the header opens a fixed web link.
        /// </summary>
        private void ShowSpeakerPopup()
        {
            LayoutInflater i = (LayoutInflater)GetSystemService(LayoutInflaterService);
            View v = i.Inflate(Resource.Layout.telegrampopupmenu, null);

            popupWindow = new PopupWindow(v, -1, -2, true);
            popupWindow.Focusable = true;
            popupWindow.SetBackgroundDrawable(new ColorDrawable());
            popupWindow.OutsideTouchable = true;
            popupWindow.AnimationStyle = Resource.Style.windowstyle;

            Button btngoogle = (Button)v.FindViewById(Resource.Id.btnGoogleStore);
            Button btnmarket = (Button)v.FindViewById(Resource.Id.btnCafeBazarStore);
            TextView textHeader = (TextView)v.FindViewById(Resource.Id.textViewHeader);
            ImageView imageTelegram = (ImageView)v.FindViewById(Resource.Id.imgTelegram);

            imageTelegram.Visibility = ViewStates.Gone;

            if (SplashScreen.Lang == "en")
            {
                btngoogle.Typeface = SplashScreen.font;
                btnmarket.Typeface = SplashScreen.font;
                textHeader.Typeface = SplashScreen.font;
                btngoogle.Text = "Better app";
                btnmarket.Text = GetString(Resource.String.localeSettings);
                textHeader.Text = GetString(Resource.String.ttsHelp);
            }
            else
            {
#pragma warning disable XI0001
                btngoogle.Text = GetString(Resource.String.getstring2);
                btnmarket.Text = GetString(Resource.String.cafebazarstore);
                textHeader.Text = GetString(Resource.String.ttsHelp2);
#pragma warning restore XI0001
            }

            btngoogle.Click += PopupClose_Click;
            btnmarket.Click += LocaleSettings_Click;
            textHeader.Clickable = true;
            textHeader.Click += Telegram_Click;

            popupWindow.ShowAtLocation(linBack, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// Runs on the UI thread after DoCheck2's worker. It rebuilds both box 2 headers, appends
        /// results[2] and results[3], reveals the panel, and restores btn1's label and btnMIC2.
        /// </summary>
        private void ShowFaEnResult()
        {
            textViewResult8.Text = GetString(Resource.String.YOURbb);
            textViewResult9.Text = GetString(Resource.String.CHOISEbb);
            TextView tt = textViewResult8;
            tt.Text = tt.Text + "\r\n\r\n" + results[2];
            TextView tv = textViewResult9;
            tv.Text = tv.Text + "\r\n\r\n" + results[3];
            faenHolder.Visibility = ViewStates.Visible;

            if (SplashScreen.Lang == "en")
            {
                btn1.Text = GetString(Resource.String.TranslationReady);
            }
            else
            {
                btn1.Text = GetString(Resource.String.TranslationReady2);
            }

            btn1.Enabled = true;
            btnMIC2.Enabled = true;
        }

        /// <summary>
        /// Box 3 counterpart of ShowFaEnResult: it resets the header, appends results[4], reveals
        /// the panel, and re-enables btn1 and btnMIC3.
        /// </summary>
        private void ShowFaFaResult()
        {
            textViewResult3.Text = GetString(Resource.String.YOURb4);

            textViewResult3.Text = textViewResult3.Text + "\r\n\r\n" + results[4];
            fafaHolder.Visibility = ViewStates.Visible;

            if (SplashScreen.Lang == "en")
            {
                btn1.Text = GetString(Resource.String.TranslationReady);
            }
            else
            {
                btn1.Text = GetString(Resource.String.TranslationReady2);
            }

            btn1.Enabled = true;
            btnMIC3.Enabled = true;
        }

        /// <summary>
        /// Letters-only guard: the pattern matches any character outside A–Z and a–z, including
        /// spaces and digits, and the last character is then dropped. Assigning Text fires this
        /// handler again, so removal repeats until no disallowed character remains. Typing "ab1"
        /// leaves "ab", while a pasted "a1bc" is cut back to "a".
        /// </summary>
        private void TxtBox0_TextChanged(object a, Android.Text.TextChangedEventArgs b)
        {
            string str = txtBox0.Text;
            if (System.Text.RegularExpressions.Regex.IsMatch(str, "[^a-zA-Z]+") && str != string.Empty)
            {
                Toast.MakeText(this, Resource.String.invalidLanguage, ToastLength.Short).Show();
                txtBox0.Text = RemoveLastChar(str, 1);
            }
        }

        /// <summary>
        /// Same guard as TxtBox0_TextChanged, applied to box 1.
        /// </summary>
        private void TxtBox1_TextChanged(object a, Android.Text.TextChangedEventArgs b)
        {
            string str = txtBox1.Text;
            if (System.Text.RegularExpressions.Regex.IsMatch(str, "[^a-zA-Z]+") && str != string.Empty)
            {
                Toast.MakeText(this, Resource.String.invalidLanguage, ToastLength.Short).Show();
                txtBox1.Text = RemoveLastChar(str, 1);
            }
        }

        private void TxtBox2_TextChanged(object a, Android.Text.TextChangedEventArgs b)
        {
            string str = txtBox2.Text;
            if (System.Text.RegularExpressions.Regex.IsMatch(str, "[^a-zA-Z]+") && str != string.Empty)
            {
                Toast.MakeText(this, Resource.String.invalidLanguage, ToastLength.Short).Show();
                txtBox2.Text = RemoveLastChar(str, 1);
            }
        }

        private void TxtBox3_TextChanged(object a, Android.Text.TextChangedEventArgs b)
        {
            string str = txtBox3.Text;
            if (System.Text.RegularExpressions.Regex.IsMatch(str, "[^a-zA-Z]+") && str != string.Empty)
            {
                Toast.MakeText(this, Resource.String.invalidLanguage, ToastLength.Short).Show();
                txtBox3.Text = RemoveLastChar(str, 1);
            }
        }

        /// <summary>
        /// ActiveNetworkInfo is null when no network is active, so both null and a network that is
        /// not connected count as offline. The answer is also stored in isOnline.
        /// </summary>
        private bool CheckIsOnline()
        {
            ConnectivityManager a = (ConnectivityManager)this.GetSystemService(Context.ConnectivityService);
            NetworkInfo b = a.ActiveNetworkInfo;
            this.isOnline = (b != null && b.IsConnected);
            return this.isOnline;
        }

        /// <summary>
        /// Searches all four boxes at once. It resets every header, hides the keyboard and all
        /// panels, and disables btn1. A worker then runs a box's Translate calls only if the box is
        /// non-empty and differs from LastSearch, so unchanged boxes reuse the strings still held
        /// in results. Back on the UI thread it shows each non-empty box's panel with its result,
        /// then records the current texts in LastSearch.
        /// </summary>
        private void Btn1_Click(object a, System.EventArgs b)
        {
            textViewResult0.Text = GetString(Resource.String.hadagentasadaf);
            textViewResult1.Text = GetString(Resource.String.tprehitempty);
            textViewResult2.Text = GetString(Resource.String.tprehitempty2);
            textViewResult3.Text = GetString(Resource.String.tprehitempty3);
            textViewResult8.Text = GetString(Resource.String.YOURbb);
            textViewResult9.Text = GetString(Resource.String.CHOISEbb);
            InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(txtBox0.WindowToken, 0);
            imm.HideSoftInputFromWindow(txtBox1.WindowToken, 0);
            imm.HideSoftInputFromWindow(txtBox2.WindowToken, 0);
            imm.HideSoftInputFromWindow(txtBox3.WindowToken, 0);
            enenHolder.Visibility = ViewStates.Gone;
            fafaHolder.Visibility = ViewStates.Gone;
            enfaHolder.Visibility = ViewStates.Gone;
            faenHolder.Visibility = ViewStates.Gone;
            if (SplashScreen.Lang == "en")
            {
                btn1.Text = GetString(Resource.String.Researchbtn);
            }
            else
            {
                btn1.Text = GetString(Resource.String.Researchbtn2);
            }

            btn1.Enabled = false;
            // The worker lambda shares str. It ends as the trimmed text of the last box looked up,
            // in the order 1, 2, 3, 0, and that word drives the picture lookup.
            string str = "";
            imgWord.Visibility = ViewStates.Gone;

            new Thread((o =>
            {
                // The comparison uses the raw text, so "cat" and "cat " count as different
                // searches even though both reach Translate as "cat".
                if (txtBox1.Text != string.Empty && txtBox1.Text != LastSearch[1])
                {
                    str = GetRealStr(txtBox1.Text);
                    results[0] = TrClass.StemSearch(str);
                    results[1] = TrClass.DictionaryTR(str);
                }

                if (txtBox2.Text != string.Empty && txtBox2.Text != LastSearch[2])
                {
                    str = GetRealStr(txtBox2.Text);
                    results[2] = TrClass.IddiaAnaliz(str);
                    results[3] = TrClass.PartOfSpeechs(str);
                }

                if (txtBox3.Text != string.Empty && txtBox3.Text != LastSearch[3])
                {
                    str = GetRealStr(txtBox3.Text);
                    results[4] = TrClass.GameData(str);
                }

                if (txtBox0.Text != string.Empty && txtBox0.Text != LastSearch[0])
                {
                    str = GetRealStr(txtBox0.Text);
                    results[5] = TrClass.TranslateText(str);
                }

                this.RunOnUiThread(delegate
                {
                    ShowWordImage(str, true);

                    if (SplashScreen.Lang == "en")
                    {
                        btn1.Text = GetString(Resource.String.lookupforme);
                    }
                    else
                    {
                        btn1.Text = GetString(Resource.String.lookupforme2);
                    }

                    btn1.Enabled = true;

                    // Panels depend only on non-empty text, not on whether a lookup ran, so a
                    // repeated search shows the cached result again.
                    if (txtBox1.Text != string.Empty)
                    {
                        enfaHolder.Visibility = ViewStates.Visible;
                        textViewResult1.Text = textViewResult1.Text + "\r\n\r\n" + results[0];
                        textViewResult2.Text = textViewResult2.Text + "\r\n\r\n" + results[1];
                    }

                    if (txtBox2.Text != string.Empty)
                    {
                        faenHolder.Visibility = ViewStates.Visible;
                        textViewResult8.Text = textViewResult8.Text + "\r\n\r\n" + results[2];
                        textViewResult9.Text = textViewResult9.Text + "\r\n\r\n" + results[3];
                    }

                    if (txtBox3.Text != string.Empty)
                    {
                        fafaHolder.Visibility = ViewStates.Visible;
                        textViewResult3.Text = textViewResult3.Text + "\r\n\r\n" + results[4];
                    }

                    if (txtBox0.Text != string.Empty)
                    {
                        enenHolder.Visibility = ViewStates.Visible;
                        textViewResult0.Text = textViewResult0.Text + "\r\n\r\n" + results[5];
                    }

                    // LastSearch is written only here, after the results are shown; voice lookups
                    // through the DoCheck methods leave it untouched.
                    LastSearch[0] = txtBox0.Text;
                    LastSearch[1] = txtBox1.Text;
                    LastSearch[2] = txtBox2.Text;
                    LastSearch[3] = txtBox3.Text;
                });
            })).Start();
        }

        /// <summary>
        /// Opens the Download activity for the EnEn dictionary only when SplashScreen.updateCount
        /// equals one of three resource strings or Dic3 contains one of two others; otherwise it
        /// shows SplashScreen.getString as a toast. The extras give Download the source page, the
        /// file key and a localized display name, and Finish removes this screen.
        /// </summary>
        private void BtnDEnEn_Click(object a, System.EventArgs b)
        {
            if (SplashScreen.updateCount == GetString(Resource.String.update)
                || SplashScreen.updateCount == GetString(Resource.String.neweroff)
                || SplashScreen.updateCount == GetString(Resource.String.corruptedfile1)
                || SplashScreen.Dic3.Contains(GetString(Resource.String.corruptedfile2))
                || SplashScreen.Dic3.Contains(GetString(Resource.String.getstringforDownload)))
            {
                Intent intent = new Intent(this, typeof(Download));
                intent.PutExtra("page", "Dictionary");
                intent.PutExtra("NameEng", "DictionaryEnEn");
                if (SplashScreen.Lang == "en")
                {
                    intent.PutExtra("Name", GetString(Resource.String.getstring1));
                }
                else
                {
                    intent.PutExtra("Name", GetString(Resource.String.getstring5));
                }
                StartActivity(intent);
                Finish();
            }
            else
            {
                Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Unlike the EnEn and image buttons, this download has no SplashScreen gate and always
        /// opens Download with the key DictionaryTR.
        /// </summary>
        private void BtnDEnFa_Click(object a, System.EventArgs b)
        {
            Intent intent = new Intent(this, typeof(Download));
            intent.PutExtra("page", "Dictionary");
            intent.PutExtra("NameEng", "DictionaryTR");
            if (SplashScreen.Lang == "en")
            {
                intent.PutExtra("Name", GetString(Resource.String.getstring1));
            }
            else
            {
                intent.PutExtra("Name", GetString(Resource.String.getstring5));
            }

            StartActivity(intent);
            Finish();
        }

        /// <summary>
        /// Speaks box 0 if it has text, otherwise box 1; boxes 2 and 3 are never spoken. When
        /// SplashScreen reports no working speech engine, the speaker popup appears instead.
        /// </summary>
        void BtnSpeak_Click(object a, System.EventArgs b)
        {
            if (SplashScreen.isSpeakerOK)
            {
                if (string.IsNullOrEmpty(txtBox0.Text) == false)
                {
                    sp.Speak(txtBox0.Text);
                }
                else if (string.IsNullOrEmpty(txtBox1.Text) == false)
                {
                    sp.Speak(txtBox1.Text);
                }
            }
            else
            {
                ShowSpeakerPopup();
            }
        }

        /// <summary>
        /// The loop body always breaks, so it runs once. Offline shows a toast; online launches
        /// RecordVoice, and any exception from the launch, such as no recognizer being installed,
        /// shows a localized toast.
        /// </summary>
        private void BtnMIC1_Click(object a, System.EventArgs b)
        {
            while (true)
            {
                if (CheckIsOnline())
                {
                    try
                    {
                        RecordVoice();
                    }
                    catch
                    {
                        if (SplashScreen.Lang == "en")
                        {
                            Toast.MakeText(this, Resource.String.requests2_5, ToastLength.Long).Show();
                        }
                        else
                        {
                            Toast.MakeText(this, Resource.String.requests2_51, ToastLength.Long).Show();
                        }
                    }

                    break;
                }
                else
                {
                    Toast.MakeText(this, Resource.String.nonetwork, ToastLength.Short).Show();
                    break;
                }
            }
        }

        /// <summary>
        /// Box 2 version of BtnMIC1_Click, launching RecordVoice2.
        /// </summary>
        private void BtnMIC2_Click(object a, System.EventArgs b)
        {
            while (true)
            {
                if (CheckIsOnline())
                {
                    try
                    {
                        RecordVoice2();
                    }
                    catch
                    {
                        if (SplashScreen.Lang == "en")
                        {
                            Toast.MakeText(this, Resource.String.requests2_5, ToastLength.Long).Show();
                        }
                        else
                        {
                            Toast.MakeText(this, Resource.String.requests2_51, ToastLength.Long).Show();
                        }
                    }

                    break;
                }
                else
                {
                    Toast.MakeText(this, Resource.String.nonetwork, ToastLength.Short).Show();
                    break;
                }
            }
        }

        /// <summary>
        /// Box 0 version of BtnMIC1_Click, launching RecordVoice0.
        /// </summary>
        private void BtnMIC0_Click(object a, System.EventArgs b)
        {
            while (true)
            {
                if (CheckIsOnline())
                {
                    try
                    {
                        RecordVoice0();
                    }
                    catch
                    {
                        if (SplashScreen.Lang == "en")
                        {
                            Toast.MakeText(this, Resource.String.requests2_5, ToastLength.Long).Show();
                        }
                        else
                        {
                            Toast.MakeText(this, Resource.String.requests2_51, ToastLength.Long).Show();
                        }
                    }

                    break;
                }
                else
                {
                    Toast.MakeText(this, Resource.String.nonetwork, ToastLength.Short).Show();
                    break;
                }
            }
        }

        /// <summary>
        /// Box 3 version of BtnMIC1_Click, launching RecordVoice3.
        /// </summary>
        private void BtnMIC3_Click(object a, System.EventArgs b)
        {
            while (true)
            {
                if (CheckIsOnline())
                {
                    try
                    {
                        RecordVoice3();
                    }
                    catch
                    {
                        if (SplashScreen.Lang == "en")
                        {
                            Toast.MakeText(this, Resource.String.requests2_5, ToastLength.Long).Show();
                        }
                        else
                        {
                            Toast.MakeText(this, Resource.String.requests2_51, ToastLength.Long).Show();
                        }
                    }

                    break;
                }
                else
                {
                    Toast.MakeText(this, Resource.String.nonetwork, ToastLength.Short).Show();
                    break;
                }
            }
        }

        /// <summary>
        /// Same gate and hand-off as BtnDEnEn_Click, but for the picture pack, with the key
        /// DictionaryImage and different display-name strings.
        /// </summary>
        private void BtnDImage_Click(object a, System.EventArgs b)
        {
            if (SplashScreen.updateCount == GetString(Resource.String.update)
                || SplashScreen.updateCount == GetString(Resource.String.neweroff)
                || SplashScreen.updateCount == GetString(Resource.String.corruptedfile1)
                || SplashScreen.Dic3.Contains(GetString(Resource.String.corruptedfile2))
                || SplashScreen.Dic3.Contains(GetString(Resource.String.getstringforDownload)))
            {
                Intent intent = new Intent(this, typeof(Download));
                intent.PutExtra("page", "Dictionary");
                intent.PutExtra("NameEng", "DictionaryImage");
                if (SplashScreen.Lang == "en")
                {
                    intent.PutExtra("Name", GetString(Resource.String.getstring2));
                }
                else
                {
                    intent.PutExtra("Name", GetString(Resource.String.getstring4));
                }
                StartActivity(intent);
                Finish();
            }
            else
            {
                Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Closes whichever help popup ShowHelp built most recently.
        /// </summary>
        private void PopupHelpClose_Click(object a, System.EventArgs b)
        {
            popupWindowHelp.Dismiss();
        }

        private void PopupClose_Click(object a, System.EventArgs b)
        {
            popupWindow.Dismiss();
        }

        /// <summary>
        /// Dismiss comes after StartActivity. If the settings activity cannot be started, the
        /// exception is swallowed and the popup stays open.
        /// </summary>
        private void LocaleSettings_Click(object a, System.EventArgs b)
        {
            try
            {
                Intent intent = new Intent();
                intent.SetAction(Android.Provider.Settings.ActionLocaleSettings);
                StartActivity(intent);
                popupWindow.Dismiss();
            }
            catch
            {
             
            }
        }

        /// <summary>
        /// Opens the fixed link with the standard view action and lets the system choose the app.
        /// </summary>
        private void Telegram_Click(object a, System.EventArgs b)
        {
            Android.Net.Uri uri = Android.Net.Uri.Parse("https://telegram.me/example_channel");
            Intent intentTelegram = new Intent(Intent.ActionView, uri);

            StartActivity(intentTelegram);
        }
    }
}
