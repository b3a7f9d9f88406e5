// Stand-in for Android.Content.Context / ContextWrapper: resources, assets, system services, starting activities and services through AndroidHost.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string AudioService = "audio";
        public const string ClipboardService = "clipboard";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string LocationService = "location";
        public const string NotificationService = "notification";
        public const string PowerService = "power";
        public const string TelephonyService = "phone";
        public const string VibratorService = "vibrator";
        public const string WifiService = "wifi";
        public const string WindowService = "window";

        static readonly Dictionary<string, string> serviceTypes = new Dictionary<string, string>
        {
            { ActivityService, "Android.App.ActivityManager" },
            { AudioService, "Android.Media.AudioManager" },
            { ClipboardService, "Android.Content.ClipboardManager" },
            { ConnectivityService, "Android.Net.ConnectivityManager" },
            { InputMethodService, "Android.Views.InputMethods.InputMethodManager" },
            { LocationService, "Android.Locations.LocationManager" },
            { NotificationService, "Android.App.NotificationManager" },
            { PowerService, "Android.OS.PowerManager" },
            { TelephonyService, "Android.Telephony.TelephonyManager" },
            { VibratorService, "Android.OS.Vibrator" },
            { WifiService, "Android.Net.Wifi.WifiManager" },
            { WindowService, "Android.Views.WindowManagerImpl" },
        };
        static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();

        public virtual Resources Resources => Resources.Instance;

        public virtual AssetManager Assets => AssetManager.Instance;

        public virtual string PackageName => AndroidHost.PackageName;

        public virtual Context ApplicationContext => Application.Context;

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            return Resources.GetDrawable(id);
        }

        // One manager per service name, made on first use (the manager types live in their own namespaces).
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            // A new inflater comes back on every call here, whereas Android hands the same
            // inflater to repeated calls on one context.
            if (name == LayoutInflaterService)
            {
                return new Android.Views.LayoutInflater(this);
            }
            lock (services)
            {
                Java.Lang.Object service;
                if (!services.TryGetValue(name, out service))
                {
                    string typeName;
                    Type type = serviceTypes.TryGetValue(name, out typeName) ? typeof(Context).Assembly.GetType(typeName) : null;
                    service = type == null ? null : (Java.Lang.Object)Activator.CreateInstance(type, true);
                    services[name] = service;
                }
                return service;
            }
        }

        public virtual void StartActivity(Intent intent)
        {
            AndroidHost.StartActivity(this as Activity, intent, -1);
        }

        public virtual ComponentName StartService(Intent service)
        {
            AndroidHost.StartService(service);
            return new ComponentName(service.ComponentType);
        }

        public virtual bool StopService(Intent service)
        {
            return AndroidHost.StopService(service);
        }

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            // The mode is ignored and the store lasts only for the run, while Android keeps shared
            // preferences in a file that outlives the process.
            return SharedPreferences.Get(name);
        }
    }

    /// <summary>
    /// This wrapper holds no base context and adds nothing to Context, whereas Android's
    /// ContextWrapper hands every call to the base context it wraps.
    /// </summary>
    public class ContextWrapper : Context
    {
    }

    public enum FileCreationMode
    {
        Private = 0,
        Append = 32768
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(Type type)
        {
            ClassName = type == null ? null : type.FullName;
        }

        public string ClassName { get; }
    }

    public class ActivityNotFoundException : Java.Lang.Exception
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }
}
