// Stand-in for Android namespaces the app only imports (Mono.Android): Android.Annotation, Android.Service.Carrier,
// Android.Service.Media, Android.InputMethodServices, Android.Opengl, Android.Systems. One type each, so the usings compile.
namespace Android.Annotation
{
    public class TargetApiAttribute : System.Attribute
    {
    }
}

namespace Android.Service.Carrier
{
    public class CarrierService : Java.Lang.Object
    {
    }
}

namespace Android.Service.Media
{
    public class MediaBrowserService : Java.Lang.Object
    {
    }
}

namespace Android.InputMethodServices
{
    public class KeyboardView : Java.Lang.Object
    {
    }
}

namespace Android.Opengl
{
    public class GLSurfaceView : Java.Lang.Object
    {
    }
}

namespace Android.Systems
{
    /// <summary>
    /// This is a System.Exception here, not the Java.Lang.Exception subclass that Mono.Android has.
    /// </summary>
    public class ErrnoException : System.Exception
    {
    }
}
