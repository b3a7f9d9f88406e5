// Stand-in for Android.Widget.PopupWindow: showing one puts its content view on AndroidHost's screen above the activity until dismissed
// or until the activity of the content view's context finishes.
using Android.App;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Widget
{
    public class PopupWindow : Java.Lang.Object
    {
        public PopupWindow(View contentView, int width, int height, bool focusable)
        {
            ContentView = contentView;
            Focusable = focusable;
        }

        public View ContentView { get; set; }

        public bool Focusable { get; set; }

        public bool OutsideTouchable { get; set; }

        public int AnimationStyle { get; set; }

        public void SetBackgroundDrawable(Drawable background)
        {
        }

        public void ShowAtLocation(View parent, GravityFlags gravity, int x, int y)
        {
            AndroidHost.Show(this);
        }

        public void Dismiss()
        {
            AndroidHost.Hide(this);
        }
    }
}
