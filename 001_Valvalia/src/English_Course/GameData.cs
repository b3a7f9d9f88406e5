/*
 * Plain data holders with only public string auto-properties and no behavior, so any parsing or
 * checking of these values has to happen where they are filled or read.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using Java.Util;
using Android.Text.Method;
using Android.Speech.Tts;
using Android.Media;
using Android.Net;

namespace English_Course
{
    public class Game1
    {
        public string Word { get; set; }
        public string WordMean { get; set; }
    }

    public class Game2
    {
        public string Question { get; set; }
        public string Text1 { get; set; }
        public string Text2 { get; set; }
        public string Text3 { get; set; }
        public string Text4 { get; set; }
        /// <summary>
        /// Answer is a separate string from Text1 to Text4; nothing here ties it to one of them.
        /// </summary>
        public string Answer { get; set; }
    }

    public class Game5
    {
        public string Text { get; set; }
        public string Mean { get; set; }
        public string Hint { get; set; }
        public string Chars { get; set; }
    }

    public class Game3
    {
        public string Text { get; set; }
    }

    public class Game4
    {
        public string TextEn { get; set; }
        public string TextFa { get; set; }
    }

}
