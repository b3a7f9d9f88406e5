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

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CountDown(long totaltime, long interval)
            : base(totaltime, interval)
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnTick(long millisUntilFinished)
        {
            if (Tick != null)
            {
                Tick(millisUntilFinished);
            }
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void OnFinish()
        {
            if (Finish != null)
            {
                Finish();
            }
        }
    }
}
