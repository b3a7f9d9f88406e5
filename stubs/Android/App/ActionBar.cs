// Stand-in for Android.App.ActionBar: display options and the custom view the app puts in the bar.
using System;
using Android.Views;

namespace Android.App
{
    [Flags]
    public enum ActionBarDisplayOptions
    {
        UseLogo = 1,
        ShowHome = 2,
        HomeAsUp = 4,
        ShowTitle = 8,
        ShowCustom = 16
    }

    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar()
        {
            // Starts with home and title shown, whatever the theme; on Android these defaults come
            // from the activity's theme.
            DisplayOptions = ActionBarDisplayOptions.ShowHome | ActionBarDisplayOptions.ShowTitle;
        }

        public ActionBarDisplayOptions DisplayOptions { get; set; }

        public View CustomView { get; private set; }

        public void SetDisplayOptions(ActionBarDisplayOptions options, ActionBarDisplayOptions mask)
        {
            DisplayOptions = (DisplayOptions & ~mask) | (options & mask);
        }

        public void SetCustomView(View view, LayoutParams layoutParams)
        {
            view.LayoutParameters = layoutParams;
            CustomView = view;
        }

        public class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height)
            {
                Gravity = gravity;
            }

            public GravityFlags Gravity { get; set; }
        }
    }
}
