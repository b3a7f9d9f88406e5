// Stand-in for Android.OS.Handler, Looper and CountDownTimer: all post onto AndroidHost's one UI queue.
using System;
using Android.App;

namespace Android.OS
{
    public class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
    }

    public class Handler : Java.Lang.Object
    {
        public Handler()
        {
        }

        public Handler(Looper looper)
        {
        }

        public bool Post(Action action)
        {
            AndroidHost.Post(action, 0, this);
            return true;
        }

        public bool Post(Java.Lang.IRunnable r)
        {
            AndroidHost.Post(r.Run, 0, r);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            AndroidHost.Post(action, delayMillis, this);
            return true;
        }

        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis)
        {
            AndroidHost.Post(r.Run, delayMillis, r);
            return true;
        }

        public void RemoveCallbacks(Java.Lang.IRunnable r)
        {
            AndroidHost.RemovePosts(r);
        }
    }

    public abstract class CountDownTimer : Java.Lang.Object
    {
        readonly long millisInFuture;
        readonly long countDownInterval;
        long end;

        public CountDownTimer(long millisInFuture, long countDownInterval)
        {
            this.millisInFuture = millisInFuture;
            this.countDownInterval = countDownInterval;
        }

        public abstract void OnTick(long millisUntilFinished);

        public abstract void OnFinish();

        public CountDownTimer Start()
        {
            AndroidHost.RemovePosts(this);
            end = AndroidHost.Now + millisInFuture;
            // Even with a zero or negative length the first Tick is only queued, so OnFinish comes
            // from the queue, where Android's CountDownTimer calls onFinish inside Start.
            AndroidHost.Post(Tick, 0, this);
            return this;
        }

        public void Cancel()
        {
            AndroidHost.RemovePosts(this);
        }

        void Tick()
        {
            long left = end - AndroidHost.Now;
            if (left <= 0)
            {
                OnFinish();
                return;
            }
            OnTick(left);
            AndroidHost.Post(Tick, Math.Min(countDownInterval, left), this);
        }
    }
}
