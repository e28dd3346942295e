// Stand-in for Android.Net.ConnectivityManager and NetworkInfo (Mono.Android): the device's network as set by
// Android.StandIn.Screen.NetworkConnected (no active network when it is false, as Android answers).
using Android.StandIn;

namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        internal static readonly ConnectivityManager Instance = new ConnectivityManager();

        ConnectivityManager()
        {
        }

        public NetworkInfo ActiveNetworkInfo
        {
            get { return Screen.NetworkConnected ? new NetworkInfo() : null; }
        }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo()
        {
        }

        public bool IsConnected
        {
            get { return Screen.NetworkConnected; }
        }

        /// <summary>The kind of network: the stand-in device is on Wi-Fi.</summary>
        public string TypeName
        {
            get { return "WIFI"; }
        }
    }
}
