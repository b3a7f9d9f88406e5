/*
 * Wraps one shared Android TextToSpeech engine that speaks text by flushing whatever is queued.
 * The object registers itself as the engine's init listener and picks the language when init
 * reports back. An exception during construction or init clears SplashScreen.isSpeakerOK.
 */
using Android.Speech.Tts;
using System;

namespace English_Course
{
    class Speaker : Java.Lang.Object, TextToSpeech.IOnInitListener
    {
        static readonly Lazy<Speaker> Lazy = new Lazy<Speaker>(() => new Speaker());

        /// <summary>
        /// Instance is read from Lazy.Value in a static field initializer, so the single Speaker is
        /// built when the class is first initialized.
        /// </summary>
        public static Speaker Instance = Lazy.Value;

        public TextToSpeech _textToSpeech;

        public Speaker()
        {
            try
            {
                _textToSpeech = new TextToSpeech(Android.App.Application.Context, this);
                // Pitch and rate both get 0.8, below the engine's normal 1.0.
                SetPitchAndRate(0.8f);
            }
            catch
            {
                SplashScreen.isSpeakerOK = false;
            }
        }

        public void Speak(string text)
        {
            if (string.IsNullOrEmpty(text))
                return;

            // Below API 21 the overload without an utterance id is used; newer devices get a fresh
            // random UUID for each call.
            if ((int)Android.OS.Build.VERSION.SdkInt < 21)
            {
                _textToSpeech.Speak(text, QueueMode.Flush, null);
            }
            else
            {
                var utteranceId = Java.Util.UUID.RandomUUID().ToString();
                _textToSpeech.Speak(text, QueueMode.Flush, null, utteranceId);
            }
        }

        public void SetPitchAndRate(float value)
        {
            _textToSpeech.SetPitch(value);
            _textToSpeech.SetSpeechRate(value);
        }

        public void Stop()
        {
            _textToSpeech.Stop();
        }

        void TextToSpeech.IOnInitListener.OnInit(OperationResult status)
        {
            try
            {
                // On an init error the default locale is set; on success US English is used.
                if (status == OperationResult.Error)
                {
                    _textToSpeech.SetLanguage(Java.Util.Locale.Default);
                }

                if (status == OperationResult.Success)
                {
                    _textToSpeech.SetLanguage(Java.Util.Locale.Us);
                }
            }
            catch
            {
                SplashScreen.isSpeakerOK = false;
            }
        }
    }
}
