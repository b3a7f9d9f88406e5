// Stand-in for Android.Widget.FrameLayout, LinearLayout, RelativeLayout and ScrollView: view groups that keep their children and settings.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Layout groups only keep their settings and children; none of them positions anything, and
    /// ScrollView's ScrollY is a plain stored value.
    /// </summary>
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public GravityFlags Gravity { get; private set; }

        /// <summary>
        /// Stored as given, while Android fills in Start and Top when either part is missing.
        /// </summary>
        public void SetGravity(GravityFlags gravity)
        {
            Gravity = gravity;
        }

        public void SetVerticalGravity(GravityFlags verticalGravity)
        {
            Gravity = (Gravity & ~GravityFlags.Bottom & ~GravityFlags.Top) | verticalGravity;
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ScrollY { get; set; }
    }
}
