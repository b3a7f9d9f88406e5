using Android.App;

namespace English_Course
{
    // the hook LessonGrammer calls before base.OnCreate; the first commit holds no body for it (the texts follow SplashScreen.Lang in each page)
    public static class LocaleHelper
    {
        public static void SetLocale(Activity activity)
        {
        }
    }
}
