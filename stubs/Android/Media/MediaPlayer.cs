// Stand-in for Android.Media.MediaPlayer (Mono.Android): no sound. It keeps the player's state, reads the track's
// length from the file (WAV header, MP3 frame header), counts the position on the clock from Start and tells the
// completion listener on the UI queue when the track's length has passed.
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;

namespace Android.Media
{
    public class MediaPlayer : Java.Lang.Object
    {
        string path;
        bool prepared;
        bool playing;
        int duration;
        int position;
        long startedAt;
        IOnCompletionListener completionListener;

        public MediaPlayer()
        {
        }

        // MediaPlayer.create: the raw resource, prepared. Its file is Resources/raw/<name>.* beside the app.
        public static MediaPlayer Create(Context context, int resid)
        {
            // A missing raw file leaves the path null, and Prepare then gives a prepared player
            // with length 0, so Create returns a player here where Android's MediaPlayer.create
            // returns null.
            MediaPlayer player = new MediaPlayer();
            player.path = RawResourcePath(resid);
            player.Prepare();
            return player;
        }

        public bool IsPlaying
        {
            get
            {
                Update();
                return playing;
            }
        }

        public int Duration => prepared ? duration : 0;

        public int CurrentPosition
        {
            get
            {
                Update();
                return position;
            }
        }

        public void SetDataSource(Context context, Android.Net.Uri uri)
        {
            // Only the Uri's path is kept and later read as a local file, and the context is
            // ignored; Android also opens content and network Uris.
            path = uri.Path;
        }

        public void SetOnCompletionListener(IOnCompletionListener listener)
        {
            completionListener = listener;
        }

        public void Prepare()
        {
            if (path != null && !File.Exists(path))
            {
                throw new Java.IO.IOException("Prepare failed.: status=0x1");
            }
            duration = path == null ? 0 : AudioLength.Millis(path);
            position = 0;
            prepared = true;
        }

        /// <summary>
        /// Start does not check prepared, so it plays again after Stop or Reset, where Android's
        /// MediaPlayer must be prepared again first.
        /// </summary>
        public void Start()
        {
            Update();
            if (playing)
            {
                return;
            }
            if (position >= duration)
            {
                position = 0;
            }
            playing = true;
            startedAt = AndroidHost.Now;
            AndroidHost.Record("MediaPlayer: play " + (path == null ? "(nothing)" : Path.GetFileName(path)));
            ScheduleCompletion();
        }

        public void Pause()
        {
            Update();
            playing = false;
            AndroidHost.RemovePosts(this);
        }

        public void Stop()
        {
            Pause();
            position = 0;
            prepared = false;
        }

        public void SeekTo(int msec)
        {
            Update();
            position = Math.Max(0, Math.Min(msec, duration));
            startedAt = AndroidHost.Now;
            if (playing)
            {
                ScheduleCompletion();
            }
        }

        public void Reset()
        {
            Stop();
            path = null;
            duration = 0;
        }

        public void Release()
        {
            // Release only resets and drops the listener, so the player can still be set up and
            // used again, where Android's released player is unusable.
            Reset();
            completionListener = null;
        }

        // Moves the position on by the time played since Start (or the last seek).
        void Update()
        {
            if (playing)
            {
                long now = AndroidHost.Now;
                position = (int)Math.Min(duration, position + (now - startedAt));
                startedAt = now;
            }
        }

        void ScheduleCompletion()
        {
            AndroidHost.RemovePosts(this);
            AndroidHost.Post(() =>
            {
                Update();
                if (playing && position >= duration)
                {
                    playing = false;
                    if (completionListener != null)
                    {
                        completionListener.OnCompletion(this);
                    }
                }
            }, Math.Max(0, duration - position), this);
        }

        static string RawResourcePath(int resid)
        {
            string name = AppResources.Name("Raw", resid);
            string folder = Path.Combine(AppResources.Dir, "Resources", "raw");
            return name != null && Directory.Exists(folder) ? Directory.GetFiles(folder, name + ".*").FirstOrDefault() : null;
        }

        public interface IOnCompletionListener
        {
            void OnCompletion(MediaPlayer mp);
        }

        public class ErrorEventArgs : EventArgs
        {
        }
    }

    // Track length in milliseconds from the file's own header, 0 where the format doesn't tell.
    static class AudioLength
    {
        internal static int Millis(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            if (data.Length >= 12 && Ascii(data, 0, 4) == "RIFF" && Ascii(data, 8, 4) == "WAVE")
            {
                return Wav(data);
            }
            return Mp3(data);
        }

        static string Ascii(byte[] data, int offset, int count)
        {
            return System.Text.Encoding.ASCII.GetString(data, offset, count);
        }

        static int Wav(byte[] data)
        {
            int byteRate = 0;
            int offset = 12;
            while (offset + 8 <= data.Length)
            {
                string id = Ascii(data, offset, 4);
                int size = BitConverter.ToInt32(data, offset + 4);
                if (id == "fmt " && offset + 16 <= data.Length)
                {
                    byteRate = BitConverter.ToInt32(data, offset + 16);
                }
                else if (id == "data" && byteRate > 0)
                {
                    size = Math.Min(size, data.Length - offset - 8);
                    return (int)(size * 1000L / byteRate);
                }
                offset += 8 + size + (size & 1);
            }
            return 0;
        }

        static readonly int[] bitratesV1L3 = { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 0 };
        static readonly int[] bitratesV2L3 = { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160, 0 };
        static readonly int[] sampleRatesV1 = { 44100, 48000, 32000, 0 };

        // The first frame header gives bitrate and sample rate; a Xing/Info/VBRI frame count gives the exact length,
        // else the audio bytes over the bitrate.
        static int Mp3(byte[] data)
        {
            int offset = 0;
            if (data.Length >= 10 && Ascii(data, 0, 3) == "ID3")
            {
                offset = 10 + ((data[6] & 0x7f) << 21 | (data[7] & 0x7f) << 14 | (data[8] & 0x7f) << 7 | (data[9] & 0x7f));
            }
            for (; offset + 4 <= data.Length; offset++)
            {
                if (data[offset] != 0xFF || (data[offset + 1] & 0xE0) != 0xE0)
                {
                    continue;
                }
                int version = (data[offset + 1] >> 3) & 3; // 3 = MPEG1, 2 = MPEG2, 0 = MPEG2.5
                int layer = (data[offset + 1] >> 1) & 3; // 1 = layer III
                int bitrateIndex = data[offset + 2] >> 4;
                int rateIndex = (data[offset + 2] >> 2) & 3;
                if (version == 1 || layer != 1 || bitrateIndex == 0 || bitrateIndex == 15 || rateIndex == 3)
                {
                    continue;
                }
                int sampleRate = sampleRatesV1[rateIndex] / (version == 3 ? 1 : version == 2 ? 2 : 4);
                int bitrate = (version == 3 ? bitratesV1L3 : bitratesV2L3)[bitrateIndex] * 1000;
                int samplesPerFrame = version == 3 ? 1152 : 576;
                bool mono = (data[offset + 3] >> 6) == 3;
                int sideInfo = version == 3 ? (mono ? 17 : 32) : (mono ? 9 : 17);
                int xing = offset + 4 + sideInfo;
                if (xing + 12 <= data.Length && (Ascii(data, xing, 4) == "Xing" || Ascii(data, xing, 4) == "Info") && (data[xing + 7] & 1) != 0)
                {
                    long frames = BigEndian(data, xing + 8);
                    return (int)(frames * samplesPerFrame * 1000L / sampleRate);
                }
                int vbri = offset + 4 + 32;
                if (vbri + 18 <= data.Length && Ascii(data, vbri, 4) == "VBRI")
                {
                    long frames = BigEndian(data, vbri + 14);
                    return (int)(frames * samplesPerFrame * 1000L / sampleRate);
                }
                return (int)((data.Length - offset) * 8000L / bitrate);
            }
            return 0;
        }

        static long BigEndian(byte[] data, int offset)
        {
            return (long)data[offset] << 24 | (long)data[offset + 1] << 16 | (long)data[offset + 2] << 8 | data[offset + 3];
        }
    }
}
