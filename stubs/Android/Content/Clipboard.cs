// Stand-in for Android.Content.ClipboardManager and ClipData: the clip is kept and each one set is logged by AndroidHost.
using Android.App;

namespace Android.Content
{
    public class ClipData : Java.Lang.Object
    {
        ClipData(string label, string text)
        {
            Label = label;
            Text = text;
        }

        public string Label { get; }

        public string Text { get; }

        public static ClipData NewPlainText(string label, string text)
        {
            return new ClipData(label, text);
        }
    }

    public class ClipboardManager : Java.Lang.Object
    {
        ClipData clip;

        ClipboardManager()
        {
        }

        public ClipData PrimaryClip
        {
            get { return clip; }
            set
            {
                clip = value;
                AndroidHost.Record("clipboard: " + value.Text);
            }
        }
    }
}
