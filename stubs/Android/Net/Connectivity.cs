// Stand-in for Android.Net.ConnectivityManager, NetworkInfo and Android.Net.Wifi.WifiManager (Mono.Android): the
// device is online; like Android 6 and later, the Wi-Fi MAC address is hidden (02:00:00:00:00:00).
namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        ConnectivityManager()
        {
        }

        public NetworkInfo ActiveNetworkInfo => new NetworkInfo();
    }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo()
        {
        }

        public bool IsConnected => true;
    }
}

namespace Android.Net.Wifi
{
    public class WifiManager : Java.Lang.Object
    {
        WifiManager()
        {
        }

        public WifiInfo ConnectionInfo => new WifiInfo();
    }

    public class WifiInfo : Java.Lang.Object
    {
        internal WifiInfo()
        {
        }

        public string MacAddress => "02:00:00:00:00:00";
    }
}
