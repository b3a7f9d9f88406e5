// Stand-in for Android namespaces the app only imports (Mono.Android): Android.App.Admin, Android.OS.Storage, and the class
// Android.Resource (android.R) named by `using static`. One type each, so the usings compile.
namespace Android.App.Admin
{
    public class DevicePolicyManager : Java.Lang.Object
    {
    }
}

namespace Android.OS.Storage
{
    public class StorageManager : Java.Lang.Object
    {
    }
}

namespace Android
{
    /// <summary>
    /// Empty, unlike android.R, which holds the platform ids.
    /// </summary>
    public sealed class Resource
    {
    }
}
