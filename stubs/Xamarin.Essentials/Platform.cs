// Stand-in for the Xamarin.Essentials package's Platform class. With no device behind it, this is
// where the host sets what a device would supply: the folder that holds the app's preferences,
// secure storage, files and permissions, the display, the location fix, the user's answer to
// permission prompts and the network state. What the app asks of the outside world (open a link,
// share, text, dial, vibrate) is recorded in Requests.
using System;
using System.Collections.Generic;
using System.IO;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        private static NetworkAccess networkAccess = NetworkAccess.Internet;

        /// <summary>Folder for Preferences, SecureStorage and FileSystem; defaults to ./essentials.</summary>
        public static string DataFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "essentials");

        /// <summary>What DeviceDisplay.MainDisplayInfo reports.</summary>
        public static DisplayInfo MainDisplayInfo { get; set; } = new DisplayInfo(1080, 2160, 3);

        /// <summary>What Geolocation returns; null means no fix.</summary>
        public static Location Location { get; set; }

        /// <summary>Whether the user answers the OS's permission prompts with Deny (else Allow).</summary>
        public static bool DenyPermissions { get; set; }

        /// <summary>Each request the app made of the outside world, e.g. "Launcher.OpenAsync https://...".</summary>
        public static List<string> Requests { get; } = new List<string>();

        /// <summary>Raised with each entry as it is added to Requests.</summary>
        public static event Action<string> Requested;

        /// <summary>What Connectivity reports; a change raises Connectivity.ConnectivityChanged.</summary>
        public static NetworkAccess NetworkAccess
        {
            get => networkAccess;
            set
            {
                if (networkAccess == value) return;
                networkAccess = value;
                Connectivity.OnConnectivityChanged(value);
            }
        }

        internal static void Record(string request)
        {
            lock (Requests)
            {
                Requests.Add(request);
            }
            Requested?.Invoke(request);
        }

        internal static string Folder(string name)
        {
            var path = Path.Combine(DataFolder, name);
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
