// Stand-in for Android.Views.SurfaceView and ISurfaceHolder: the holder tells its callbacks the surface exists once the UI queue runs.
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Android.Views
{
    /// <summary>
    /// Surface types and a surface view whose holder posts a creation callback to the UI queue.
    /// </summary>
    public enum SurfaceType
    {
        Normal = 0,
        Hardware = 1,
        Gpu = 2,
        PushBuffers = 3
    }

    public interface ISurfaceHolderCallback
    {
        void SurfaceChanged(ISurfaceHolder holder, Android.Graphics.Format format, int width, int height);

        void SurfaceCreated(ISurfaceHolder holder);

        void SurfaceDestroyed(ISurfaceHolder holder);
    }

    public interface ISurfaceHolder
    {
        void AddCallback(ISurfaceHolderCallback callback);

        void SetType(SurfaceType type);
    }

    public class SurfaceView : View
    {
        public SurfaceView(Context context) : base(context)
        {
            Holder = new SurfaceHolder();
        }

        public ISurfaceHolder Holder { get; }

        class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
        {
            public void AddCallback(ISurfaceHolderCallback callback)
            {
                // Unlike Android, SurfaceChanged and SurfaceDestroyed are never raised.
                AndroidHost.Post(() => callback.SurfaceCreated(this), 0, this);
            }

            public void SetType(SurfaceType type)
            {
            }
        }
    }
}
