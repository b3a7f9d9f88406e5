// Stand-in for Android.Views.View: a view that keeps its state in memory (id, visibility, flags, background, layout) and raises its events when performed.
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;

namespace Android.Views
{
    /// <summary>
    /// Views keep their state in plain fields and properties, take their size from layout
    /// parameters, and raise Click, LongClick or Touch only when PerformClick, PerformLongClick or
    /// DispatchTouchEvent is called.
    /// </summary>
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Top = 48,
        Bottom = 80,
        Center = 17,
        Start = 8388611,
        End = 8388613
    }

    public enum TextDirection
    {
        Inherit = 0,
        FirstStrong = 1,
        AnyRtl = 2,
        Ltr = 3,
        Rtl = 4,
        Locale = 5
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3
    }

    public class MotionEvent : Java.Lang.Object
    {
        public MotionEvent(MotionEventActions action)
        {
            Action = action;
        }

        public MotionEventActions Action { get; }
    }

    public interface IViewParent
    {
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        public event EventHandler GlobalLayout;

        internal void DispatchGlobalLayout(View view)
        {
            GlobalLayout?.Invoke(view, EventArgs.Empty);
        }
    }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        ViewStates visibility;
        ViewGroup.LayoutParams layoutParameters;
        IOnTouchListener touchListener;
        Binder windowToken;

        public View(Context context)
        {
            Context = context;
            Enabled = true;
            Id = NoId;
        }

        public View(Context context, Android.Util.IAttributeSet attrs) : this(context)
        {
        }

        public Context Context { get; }

        public int Id { get; set; }

        public IViewParent Parent { get; internal set; }

        public virtual ViewStates Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }

        public virtual bool Enabled { get; set; }

        public bool Clickable { get; set; }

        public bool LongClickable { get; set; }

        public bool Focusable { get; set; }

        public TextDirection TextDirection { get; set; }

        // The background as the app last set it: a resource id, a colour or a drawable.
        public int BackgroundResourceId { get; private set; }

        public Color? BackgroundColor { get; private set; }

        public Drawable Background { get; set; }

        public Animations.Animation Animation { get; private set; }

        // Nothing is drawn: a view measures as its layout size, its parent's (at the top the 1080x1920 screen's) when it matches
        // the parent, 0 when it wraps its content.
        public int Width => Size(LayoutParameters.Width, Parent is View ? ((View)Parent).Width : 1080);

        public int Height => Size(LayoutParameters.Height, Parent is View ? ((View)Parent).Height : 1920);

        static int Size(int size, int parent)
        {
            return size == ViewGroup.LayoutParams.MatchParent ? parent : Math.Max(size, 0);
        }

        public int MeasuredHeight => Height;

        /// <summary>
        /// Never null here: a MatchParent by WrapContent default is made on first read, while
        /// Android gives null until parameters are set.
        /// </summary>
        public ViewGroup.LayoutParams LayoutParameters
        {
            get { return layoutParameters ?? (layoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)); }
            set { layoutParameters = value; }
        }

        /// <summary>
        /// Each view gets its own observer here, while Android's attached views share their
        /// window's observer.
        /// </summary>
        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();

        /// <summary>
        /// Never null here: a binder is made on first read, while Android gives null for a view not
        /// attached to a window.
        /// </summary>
        public IBinder WindowToken => windowToken ?? (windowToken = new Binder());

        public event EventHandler Click;

        public event EventHandler<LongClickEventArgs> LongClick;

        public event EventHandler<TouchEventArgs> Touch;

        public void SetBackgroundResource(int resid)
        {
            BackgroundResourceId = resid;
            BackgroundColor = null;
            Background = null;
        }

        public void SetBackgroundColor(Color color)
        {
            BackgroundColor = color;
            BackgroundResourceId = 0;
            Background = null;
        }

        public void SetBackgroundDrawable(Drawable background)
        {
            Background = background;
            BackgroundResourceId = 0;
            BackgroundColor = null;
        }

        // Nothing is drawn, so padding changes nothing.
        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
        }

        /// <summary>
        /// Does nothing, unlike Android, which measures the view; MeasuredHeight here just repeats
        /// Height.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
        }

        /// <summary>
        /// Only reports a result and records no focus; an EditText counts as focusable whatever
        /// Focusable says.
        /// </summary>
        public bool RequestFocus()
        {
            return Focusable || this is Android.Widget.EditText;
        }

        public bool Post(Java.Lang.IRunnable action)
        {
            AndroidHost.Post(action.Run, 0, this);
            return true;
        }

        // Runs the animation on the UI queue: start now, end after its duration.
        public void StartAnimation(Animations.Animation animation)
        {
            Animation = animation;
            animation.Run(this);
        }

        public void SetOnTouchListener(IOnTouchListener l)
        {
            touchListener = l;
        }

        public View FindViewById(int id)
        {
            return FindViewTraversal(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewTraversal(id);
        }

        internal virtual View FindViewTraversal(int id)
        {
            return Id == id ? this : null;
        }

        // What a tap does: raise Click (the stand-in's CompoundButton first toggles).
        public virtual bool PerformClick()
        {
            if (Click == null)
            {
                return false;
            }
            Click(this, EventArgs.Empty);
            return true;
        }

        public bool PerformLongClick()
        {
            if (LongClick == null)
            {
                return false;
            }
            LongClickEventArgs e = new LongClickEventArgs(true);
            LongClick(this, e);
            return e.Handled;
        }

        public bool DispatchTouchEvent(MotionEvent e)
        {
            if (touchListener != null && Enabled && touchListener.OnTouch(this, e))
            {
                return true;
            }
            if (Touch == null)
            {
                return false;
            }
            TouchEventArgs args = new TouchEventArgs(true, e);
            Touch(this, args);
            return args.Handled;
        }

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }
    }
}
