// Stand-in for Android.Widget.VideoView: nothing is shown; the position runs with the clock while playing and Completion comes when the
// video's length (read from an MP4 file's header) has passed, right after Start when the length can't be read.
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class VideoView : SurfaceView
    {
        Android.Net.Uri uri;
        int position;
        long startedAt;

        public VideoView(Context context) : base(context)
        {
        }

        public VideoView(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public bool IsPlaying { get; private set; }

        public int Duration { get; private set; }

        public int CurrentPosition => IsPlaying ? Math.Min(Duration, position + (int)(AndroidHost.Now - startedAt)) : position;

        public event EventHandler Completion;

        public void SetVideoURI(Android.Net.Uri uri)
        {
            this.uri = uri;
            position = 0;
            Duration = Mp4Duration(uri.Path);
        }

        public void Start()
        {
            if (IsPlaying)
            {
                return;
            }
            AndroidHost.Record("video: start " + uri);
            startedAt = AndroidHost.Now;
            IsPlaying = true;
            AndroidHost.Post(Complete, Math.Max(0, Duration - position), this);
        }

        public void Pause()
        {
            position = CurrentPosition;
            IsPlaying = false;
            AndroidHost.RemovePosts(this);
        }

        public void SeekTo(int msec)
        {
            bool playing = IsPlaying;
            Pause();
            position = Math.Max(0, Math.Min(Duration, msec));
            if (playing)
            {
                Start();
            }
        }

        public void StopPlayback()
        {
            Pause();
            position = 0;
        }

        void Complete()
        {
            position = Duration;
            IsPlaying = false;
            Completion?.Invoke(this, EventArgs.Empty);
        }

        // The length in ms from the "mvhd" box of an MP4/MOV file; 0 when the file is missing or not of that format.
        static int Mp4Duration(string path)
        {
            if (path == null || !File.Exists(path))
            {
                return 0;
            }
            byte[] data = File.ReadAllBytes(path);
            for (int i = 4; i + 32 <= data.Length; i++)
            {
                if (data[i] == 'm' && data[i + 1] == 'v' && data[i + 2] == 'h' && data[i + 3] == 'd')
                {
                    bool v1 = data[i + 4] == 1;
                    int at = i + 8 + (v1 ? 16 : 8);
                    long scale = BigEndian(data, at, 4);
                    long length = BigEndian(data, at + 4, v1 ? 8 : 4);
                    return scale == 0 ? 0 : (int)(length * 1000 / scale);
                }
            }
            return 0;
        }

        static long BigEndian(byte[] data, int at, int count)
        {
            long value = 0;
            for (int i = 0; i < count; i++)
            {
                value = (value << 8) | data[at + i];
            }
            return value;
        }
    }
}
