using Android.App;

namespace English_Course
{
    // the hook LessonGrammer calls before base.OnCreate; it does nothing (the texts follow SplashScreen.Lang in each page)
    public static class LocaleHelper
    {
        /// <summary>
        /// Has no effect, so calling it before or after base.OnCreate changes nothing.
        /// </summary>
        public static void SetLocale(Activity activity)
        {
        }
    }
}
