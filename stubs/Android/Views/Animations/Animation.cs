// Stand-in for Android.Views.Animations: an Animation runs on the UI queue (first frame now, last frame and end after Duration) and tells its listener.
using Android.Animation;
using Android.App;
using Android.Graphics;

namespace Android.Views.Animations
{
    public interface IInterpolator : ITimeInterpolator
    {
    }

    public class AccelerateInterpolator : Java.Lang.Object, IInterpolator
    {
    }

    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
    }

    public class Transformation : Java.Lang.Object
    {
        public Matrix Matrix { get; } = new Matrix();
    }

    public abstract class Animation : Java.Lang.Object
    {
        IAnimationListener listener;

        public long Duration { get; set; }

        public bool FillAfter { get; set; }

        public IInterpolator Interpolator { get; set; }

        public void SetAnimationListener(IAnimationListener listener)
        {
            this.listener = listener;
        }

        public virtual void Initialize(int width, int height, int parentWidth, int parentHeight)
        {
        }

        protected virtual void ApplyTransformation(float interpolatedTime, Transformation t)
        {
        }

        internal void Run(View view)
        {
            AndroidHost.Post(() =>
            {
                View parent = view.Parent as View;
                Initialize(view.Width, view.Height, parent == null ? 0 : parent.Width, parent == null ? 0 : parent.Height);
                listener?.OnAnimationStart(this);
                ApplyTransformation(0f, new Transformation());
                // Only the times 0 and 1 are applied, so the Interpolator is never used and no
                // frame in between is drawn, unlike Android, which applies one per frame.
                AndroidHost.Post(() =>
                {
                    ApplyTransformation(1f, new Transformation());
                    listener?.OnAnimationEnd(this);
                }, Duration, this);
            }, 0, this);
        }

        public interface IAnimationListener
        {
            void OnAnimationEnd(Animation animation);

            void OnAnimationRepeat(Animation animation);

            void OnAnimationStart(Animation animation);
        }
    }
}
