// Stand-in for Android.Speech.Tts (Mono.Android): no sound. TextToSpeech reports success to OnInit on the UI queue,
// records each text it is asked to speak in the host's log and tells the progress listener start and done.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Speech.Tts
{
    public enum OperationResult
    {
        Error = -1,
        Success = 0
    }

    public enum QueueMode
    {
        Flush = 0,
        Add = 1
    }

    public enum LanguageAvailableResult
    {
        Available = 0,
        CountryAvailable = 1
    }

    public abstract class UtteranceProgressListener : Java.Lang.Object
    {
        public abstract void OnStart(string utteranceId);

        public abstract void OnDone(string utteranceId);

        public abstract void OnError(string utteranceId);
    }

    public class TextToSpeech : Java.Lang.Object
    {
        // The token of the utterances waiting on the UI queue.
        readonly object utterances = new object();
        UtteranceProgressListener progressListener;
        bool shutdown;

        public TextToSpeech(Context context, IOnInitListener listener)
        {
            // Reports Success even with no engine; Android reports Error to OnInit when the engine
            // cannot start.
            AndroidHost.Post(() => listener.OnInit(OperationResult.Success), 0, this);
        }

        internal float Pitch { get; private set; } = 1f;

        internal float SpeechRate { get; private set; } = 1f;

        internal Java.Util.Locale Language { get; private set; }

        public OperationResult SetPitch(float pitch)
        {
            Pitch = pitch;
            return OperationResult.Success;
        }

        public OperationResult SetSpeechRate(float speechRate)
        {
            SpeechRate = speechRate;
            return OperationResult.Success;
        }

        public LanguageAvailableResult SetLanguage(Java.Util.Locale loc)
        {
            Language = loc;
            // Any locale, null included, gets CountryAvailable here, whereas Android answers by
            // what the engine supports and can report the language as missing or not supported.
            return LanguageAvailableResult.CountryAvailable;
        }

        public OperationResult SetOnUtteranceProgressListener(UtteranceProgressListener listener)
        {
            progressListener = listener;
            return OperationResult.Success;
        }

        // The old call: the listener hears only of an utterance given an id in the parameters.
        public OperationResult Speak(string text, QueueMode queueMode, IDictionary<string, string> @params)
        {
            string utteranceId = null;
            if (@params != null)
            {
                @params.TryGetValue(Engine.KeyParamUtteranceId, out utteranceId);
            }
            return Say(text, queueMode, utteranceId, utteranceId != null);
        }

        public OperationResult Speak(string text, QueueMode queueMode, Bundle @params, string utteranceId)
        {
            // The Bundle's options, such as volume or stream, are ignored here.
            return Say(text, queueMode, utteranceId, true);
        }

        OperationResult Say(string text, QueueMode queueMode, string utteranceId, bool tell)
        {
            if (shutdown)
            {
                return OperationResult.Error;
            }
            if (queueMode == QueueMode.Flush)
            {
                AndroidHost.RemovePosts(utterances);
            }
            AndroidHost.Record("TTS: " + text);
            UtteranceProgressListener listener = progressListener;
            if (tell && listener != null)
            {
                // Start and done come together in one post with no delay, while Android reports
                // done only after the audio has played.
                AndroidHost.Post(() =>
                {
                    listener.OnStart(utteranceId);
                    listener.OnDone(utteranceId);
                }, 0, utterances);
            }
            return OperationResult.Success;
        }

        public OperationResult Stop()
        {
            AndroidHost.RemovePosts(utterances);
            return OperationResult.Success;
        }

        public void Shutdown()
        {
            AndroidHost.RemovePosts(utterances);
            shutdown = true;
        }

        public interface IOnInitListener
        {
            void OnInit(OperationResult status);
        }

        public class Engine : Java.Lang.Object
        {
            public const string KeyParamUtteranceId = "utteranceId";
        }
    }
}
