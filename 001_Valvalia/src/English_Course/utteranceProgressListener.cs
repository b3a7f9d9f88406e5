/*
 * Forwards text-to-speech completion to the LessonSpeaking screen by calling its onDoneSpeaking on
 * the UI thread; start and error callbacks do nothing.
 */
using Android.Speech.Tts;
using System.Threading;

namespace English_Course {
    public class utteranceProgressListener : UtteranceProgressListener {
        private LessonSpeaking _parent;

        public utteranceProgressListener(LessonSpeaking p_parent) {
            _parent = p_parent;
        }

        public override void OnStart(string utteranceId) { }

        public override void OnError(string utteranceId) { }

        public override void OnDone(string utteranceId) {
            // The speech engine's callback isn't on the UI thread, so this thread posts the call
            // through RunOnUiThread.
            new Thread(() => {
                _parent.RunOnUiThread(() => {
                    _parent.onDoneSpeaking();
                });
            }).Start();
        }
    }
}
