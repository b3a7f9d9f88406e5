// Stand-in for the device APIs the app names (Mono.Android): Webkit, Telephony, Bluetooth, Hardware, Locations,
// Media.Session, Graphics.Text, Icu.Text. Like Android 6 and later, hardware addresses are hidden; there is no modem.
namespace Android.Webkit
{
    public class WebView : Java.Lang.Object
    {
    }
}

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        TelephonyManager()
        {
        }

        // No modem, so no IMEI.
        public string DeviceId => null;
    }
}

namespace Android.Telephony.Gsm
{
    public class GsmCellLocation : Java.Lang.Object
    {
    }
}

namespace Android.Bluetooth
{
    public class BluetoothAdapter : Java.Lang.Object
    {
        BluetoothAdapter()
        {
        }

        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();

        public string Address => "02:00:00:00:00:00";
    }
}

namespace Android.Hardware
{
    public class SensorManager : Java.Lang.Object
    {
    }
}

namespace Android.Hardware.Camera2
{
    public class CameraManager : Java.Lang.Object
    {
    }
}

namespace Android.Locations
{
    public class LocationManager : Java.Lang.Object
    {
    }
}

namespace Android.Media.Session
{
    public class MediaSession : Java.Lang.Object
    {
    }
}

namespace Android.Graphics.Text
{
    public class LineBreaker : Java.Lang.Object
    {
    }
}

namespace Android.Icu.Text
{
    public class Transliterator : Java.Lang.Object
    {
    }
}
