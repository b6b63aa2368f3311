// Stand-in for the Microsoft.AppCenter, Microsoft.AppCenter.Analytics and
// Microsoft.AppCenter.Crashes packages (one assembly). Nothing is sent anywhere: the analytics
// and crash reporting service is not rebuilt. What the app reads back (the install id) is real.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        static readonly object gate = new object();
        static Guid? installId;

        /// <summary>
        /// File that keeps the install id between runs, as an installed app keeps it; set by the
        /// host. Without it the id lasts for the process.
        /// </summary>
        public static string InstallIdPath { get; set; }

        public static void Start(string appSecret, params Type[] services)
        {
        }

        public static void SetUserId(string userId)
        {
        }

        public static void SetCustomProperties(CustomProperties customProperties)
        {
        }

        /// <summary>
        /// A random id made on first use and the same from then on.
        /// </summary>
        public static Task<Guid?> GetInstallIdAsync()
        {
            lock (gate)
            {
                if (installId == null)
                {
                    if (InstallIdPath != null && File.Exists(InstallIdPath) && Guid.TryParse(File.ReadAllText(InstallIdPath).Trim(), out var stored))
                    {
                        installId = stored;
                    }
                    else
                    {
                        installId = Guid.NewGuid();
                        if (InstallIdPath != null)
                            File.WriteAllText(InstallIdPath, installId.ToString());
                    }
                }
                return Task.FromResult(installId);
            }
        }
    }

    public class CustomProperties
    {
        public CustomProperties Set(string key, string value) => this;
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
        }
    }
}
