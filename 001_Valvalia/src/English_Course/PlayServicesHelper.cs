using Android.Content;
using Android.Gms.Common;

namespace English_Course
{
    public static class PlayServicesHelper
    {
        // true when Google Play Services can be used on this device
        public static bool IsPlayServicesAvailable(Context context)
        {
            // Any other result counts as unavailable, including ones the user could resolve.
            return GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(context) == ConnectionResult.Success;
        }
    }
}
