/*
 * Answers IDeviceInfo from Android's build constants, network interfaces, connectivity service,
 * current UI culture, shared preferences and GC memory figures. Each call reads afresh, and only
 * GetDeviceUniqueID writes anything. Sleep control and simulator detection give fixed answers.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using ZenleLin.Core.DeviceServices;

namespace ZenleLin.Core.Android.DeviceServices
{
    /// <summary>
    /// What the app tells its server about the device: make, model, system, network, language and an id that
    /// stays the same for as long as the app is installed.
    /// </summary>
    public class DeviceInfo : IDeviceInfo
    {
        #region Constants

        /// <summary>
        /// The id has its own preferences file, separate from the key/value settings file.
        /// </summary>
        const string STR_DEVICE_SETTINGS_FILE_NAME = "deviceinfo.dat";
        const string STR_DEVICE_ID_KEY = "DEVICE_UNIQUE_ID";

        #endregion

        #region Properties

        public bool IsSimulator
        {
            get { return false; }
        }

        #endregion

        #region Methods

        public string GetIPAddress()
        {
            // Picks the first IPv4 address of any interface that is up and not loopback. When
            // several interfaces qualify, the one listed first wins.
            var address = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Select(a => a.Address)
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            // With no such address, for example when offline, the loopback text is returned
            // instead of null.
            return address == null ? "127.0.0.1" : address.ToString();
        }

        public string GetDeviceType()
        {
            return "Handheld";
        }

        public string GetDeviceOEM()
        {
            return Build.Manufacturer;
        }

        public string GetDeviceOS()
        {
            return "Android";
        }

        public string GetConnectionType()
        {
            var manager = (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);
            var network = manager?.ActiveNetworkInfo;
            // Both a disconnected network and no active network give "NONE".
            return network != null && network.IsConnected ? network.TypeName : "NONE";
        }

        public string GetDeviceVersion()
        {
            return Build.VERSION.Release;
        }

        public string GetDeviceName()
        {
            return Build.Model;
        }

        public string GetDefaultLanguageCode()
        {
            var culture = CultureInfo.CurrentUICulture;
            // The invariant culture's two-letter name is "iv", hence the "en" fallback; otherwise
            // fr-CA gives "fr".
            return culture.Equals(CultureInfo.InvariantCulture) ? "en" : culture.TwoLetterISOLanguageName;
        }

        public string GetDeviceUniqueID()
        {
            var preferences = Application.Context.GetSharedPreferences(STR_DEVICE_SETTINGS_FILE_NAME, FileCreationMode.Private);
            var id = preferences.GetString(STR_DEVICE_ID_KEY, null);
            // An empty value counts as missing, so a blank stored value is replaced.
            if (string.IsNullOrEmpty(id))
            {
                // Format "N" gives 32 hex digits with no hyphens.
                id = Guid.NewGuid().ToString("N");
                var editor = preferences.Edit();
                editor.PutString(STR_DEVICE_ID_KEY, id);
                // Commit writes before returning, so a second call, even one made right after,
                // reads the same id.
                editor.Commit();
            }
            return id;
        }

        public string FreeRAM()
        {
            var memory = GC.GetGCMemoryInfo();
            // Integer division by 1,048,576 drops the fraction: 2,000,000,000 bytes show as "1907
            // MB".
            return string.Format("{0} MB", (memory.TotalAvailableMemoryBytes - memory.MemoryLoadBytes) / (1024 * 1024));
        }

        /// <summary>
        /// The device keeps its screen on while the app shows; there is no sleep to allow or prevent.
        /// </summary>
        public void DisableSleepMode()
        {
        }

        public void EnableSleepMode()
        {
        }

        #endregion
    }
}
