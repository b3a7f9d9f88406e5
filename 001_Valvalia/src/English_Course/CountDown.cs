/*
 * Wraps Android's CountDownTimer so callers can subscribe to C# events instead of subclassing it:
 * each tick passes the remaining milliseconds to Tick, and expiry raises Finish.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;


namespace English_Course
{
    public delegate void TickEvent(long millisUntilFinished);
    public delegate void FinishEvent();

    public class CountDown : Android.OS.CountDownTimer
    {
        public event TickEvent Tick;
        public event FinishEvent Finish;

        public CountDown(long totaltime, long interval)
            : base(totaltime, interval)
        {
        }
        public override void OnTick(long millisUntilFinished)
        {
            // Raising only when a handler is attached avoids a NullReferenceException on a timer
            // that has no subscribers.
            if (Tick != null)
            {
                Tick(millisUntilFinished);
            }
        }
        public override void OnFinish()
        {
            if (Finish != null)
            {
                Finish();
            }
        }
    }
}
