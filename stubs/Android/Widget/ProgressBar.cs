// Stand-in for Android.Widget.ProgressBar and SeekBar: Max and Progress kept in memory; a SeekBar tells its listener when moved.
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Progress bars clamp Progress to 0..Max and report only real changes; a seek bar forwards
    /// these to its listener, and Drag marks the change as made by the user.
    /// </summary>
    public class ProgressBar : View
    {
        int progress;

        public ProgressBar(Context context) : base(context)
        {
            Max = 100;
        }

        public ProgressBar(Context context, IAttributeSet attrs) : this(context)
        {
        }

        /// <summary>
        /// Lowering Max leaves a larger Progress as it is, while Android clamps it.
        /// </summary>
        public int Max { get; set; }

        public Drawable ProgressDrawable { get; set; }

        public virtual int Progress
        {
            get { return progress; }
            set { SetProgress(value, false); }
        }

        internal void SetProgress(int value, bool fromUser)
        {
            value = System.Math.Max(0, System.Math.Min(Max, value));
            if (value != progress)
            {
                progress = value;
                OnProgressChanged(fromUser);
            }
        }

        internal virtual void OnProgressChanged(bool fromUser)
        {
        }
    }

    public class SeekBar : ProgressBar
    {
        IOnSeekBarChangeListener listener;

        public SeekBar(Context context) : base(context)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetOnSeekBarChangeListener(IOnSeekBarChangeListener l)
        {
            listener = l;
        }

        internal override void OnProgressChanged(bool fromUser)
        {
            listener?.OnProgressChanged(this, Progress, fromUser);
        }

        // What a drag of the thumb to progress does.
        internal void Drag(int progress)
        {
            listener?.OnStartTrackingTouch(this);
            SetProgress(progress, true);
            listener?.OnStopTrackingTouch(this);
        }

        public interface IOnSeekBarChangeListener
        {
            void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);

            void OnStartTrackingTouch(SeekBar seekBar);

            void OnStopTrackingTouch(SeekBar seekBar);
        }
    }
}
