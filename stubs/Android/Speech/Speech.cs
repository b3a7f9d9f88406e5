// Stand-in for Android.Speech (Mono.Android): SpeechRecognizer and the RecognizerIntent extras. The recognizer's
// answer comes back through StartActivityForResult from what the launcher or a test says (the host's part).
using Android.Content;

namespace Android.Speech
{
    public class SpeechRecognizer : Java.Lang.Object
    {
        public static bool IsRecognitionAvailable(Context context)
        {
            // Always true here; Android returns true only when the device has a speech recognition
            // service.
            return true;
        }
    }

    public class RecognizerIntent : Java.Lang.Object
    {
        public const string ActionRecognizeSpeech = "android.speech.action.RECOGNIZE_SPEECH";
        public const string ExtraCallingPackage = "calling_package";
        public const string ExtraLanguage = "android.speech.extra.LANGUAGE";
        public const string ExtraLanguageModel = "android.speech.extra.LANGUAGE_MODEL";
        public const string ExtraLanguagePreference = "android.speech.extra.LANGUAGE_PREFERENCE";
        public const string ExtraMaxResults = "android.speech.extra.MAX_RESULTS";
        public const string ExtraOnlyReturnLanguagePreference = "android.speech.extra.ONLY_RETURN_LANGUAGE_PREFERENCE";
        public const string ExtraPreferOffline = "android.speech.extra.PREFER_OFFLINE";
        public const string ExtraPrompt = "android.speech.extra.PROMPT";
        public const string ExtraResults = "android.speech.extra.RESULTS";
        public const string ExtraSpeechInputCompleteSilenceLengthMillis = "android.speech.extras.SPEECH_INPUT_COMPLETE_SILENCE_LENGTH_MILLIS";
        public const string ExtraSpeechInputMinimumLengthMillis = "android.speech.extras.SPEECH_INPUT_MINIMUM_LENGTH_MILLIS";
        public const string ExtraSpeechInputPossiblyCompleteSilenceLengthMillis = "android.speech.extras.SPEECH_INPUT_POSSIBLY_COMPLETE_SILENCE_LENGTH_MILLIS";
        public const string LanguageModelFreeForm = "free_form";
        public const string LanguageModelWebSearch = "web_search";
    }
}
