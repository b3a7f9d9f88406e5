// Stand-in for Android.Views.IWindowManager, Display and WindowManagerLayoutParams: one 1080x1920 screen.
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// A window manager with one display that reports a fixed 1080x1920 screen at density 3.
    /// </summary>
    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public class Display : Java.Lang.Object
    {
        internal static readonly Display Instance = new Display();

        public void GetMetrics(DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = 1080;
            outMetrics.HeightPixels = 1920;
            outMetrics.Density = 3f;
            outMetrics.DensityDpi = 480;
        }
    }

    class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay => Display.Instance;
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent)
        {
        }
    }
}
