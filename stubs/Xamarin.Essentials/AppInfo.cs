// Stand-in for the Xamarin.Essentials package's AppInfo and VersionTracking. The app's version is
// the host (entry) assembly's: VersionString "major.minor.build", BuildString the revision.
// VersionTracking keeps the versions and builds seen in Preferences ("versiontracking").
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        private static Version Version => Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(1, 0, 0, 0);

        public static string VersionString => $"{Version.Major}.{Version.Minor}.{Math.Max(Version.Build, 0)}";

        public static string BuildString => Math.Max(Version.Revision, 0).ToString();
    }

    public static class VersionTracking
    {
        private const string SharedName = "versiontracking";
        private static readonly object Sync = new object();
        private static bool tracked;
        private static bool isFirstLaunchForCurrentBuild;

        public static string CurrentVersion => AppInfo.VersionString;

        public static string CurrentBuild => AppInfo.BuildString;

        public static bool IsFirstLaunchForCurrentBuild
        {
            get
            {
                Track();
                return isFirstLaunchForCurrentBuild;
            }
        }

        /// <summary>Records this launch's version and build; only the first call counts.</summary>
        public static void Track()
        {
            lock (Sync)
            {
                if (tracked) return;
                tracked = true;

                Add("Versions", CurrentVersion);
                isFirstLaunchForCurrentBuild = Add("Builds", CurrentBuild);
            }
        }

        // Adds value to the '|'-separated list under key; true when it was not there yet.
        private static bool Add(string key, string value)
        {
            var stored = Preferences.Get(key, null, SharedName);
            var list = new List<string>(string.IsNullOrEmpty(stored) ? Array.Empty<string>() : stored.Split('|'));
            if (list.Contains(value)) return false;

            list.Add(value);
            Preferences.Set(key, string.Join("|", list), SharedName);
            return true;
        }
    }
}
