/*
 * Gathers identifying data about the device and app into a lazily built DeviceContract, held in
 * static fields for the life of the process. The device identifier is persisted in secure storage,
 * so it survives restarts. The installation id and push token are cached only in memory and are
 * re-read on each access of Current. Metadata flattens that contract into name/value pairs, and
 * CustomProperties copies those pairs once into an App Center CustomProperties object.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Users;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Data;
using GarviRex.Forms.PlatformServices;
using Microsoft.AppCenter;
using Plugin.FirebasePushNotification;
using Xamarin.Essentials;

namespace GarviRex.Forms.Helpers
{
    public static class DeviceInfo
    {
        /// <summary>
        /// Secure-storage key under which the generated device identifier is kept.
        /// </summary>
        private const string deviceIdentifier = "identifier";
        private static string id;
        private static string installId;
        private static string firebaseToken;
        private static DeviceContract current;
        private static CustomProperties customProperties;

        /// <summary>
        /// The descriptive fields are filled once. InstallationId and FirebaseToken are reassigned
        /// on every read, so they follow cache changes made by SetFirebaseToken or
        /// ManuallyRefreshFirebaseToken.
        /// </summary>
        public static DeviceContract Current
        {
            get
            {
                if (current == null)
                {
                    current = new DeviceContract
                    {
                        Identifier = GetId(),
                        Model = GetDeviceModel(),
                        Manufacturer = Xamarin.Essentials.DeviceInfo.Manufacturer,
                        DeviceName = Xamarin.Essentials.DeviceInfo.Name,
                        Version = Xamarin.Essentials.DeviceInfo.VersionString,
                        AppVersion = AppInfo.VersionString,
                        AppBuild = AppInfo.BuildString,
                        Platform = Xamarin.Essentials.DeviceInfo.Platform.ToString()
                    };
                }

                current.InstallationId = GetInstallationId();
                current.FirebaseToken = GetFirebaseToken();

                return current;
            }
        }

        /// <summary>
        /// Blocks on secure storage. The first call with nothing stored creates a new GUID, stores
        /// it and waits for the write, so later launches read the same value.
        /// </summary>
        public static string GetId()
        {
            if (id == null)
            {
                id = SecureStorageService.GetAsync(deviceIdentifier).Result;
            }

            if (id == null)
            {
                SecureStorageService.SetAsync(deviceIdentifier, id = System.Guid.NewGuid().ToString()).Wait();
            }

            return id;
        }

        public static string GetInstallationId()
        {
            // Only a non-empty id is cached; when App Center yields no id the result is null, and
            // the next call asks again.
            if (string.IsNullOrEmpty(installId))
            {
                installId = AppCenter.GetInstallIdAsync().Result?.ToString();
            }

            return installId;
        }

        public static string GetFirebaseToken()
        {
            // An empty token is not cached, so each call asks the plugin again until a token is
            // available.
            if (string.IsNullOrEmpty(firebaseToken))
            {
                firebaseToken = CrossFirebasePushNotification.Current.Token;

                WriteFirebaseTokenToConsole();
            }

            return firebaseToken;
        }

        /// <summary>
        /// Calling with no argument clears the cache, which makes the next GetFirebaseToken read
        /// the plugin's token again.
        /// </summary>
        public static void SetFirebaseToken(string token = null)
        {
            firebaseToken = token;

            WriteFirebaseTokenToConsole();
        }

        public static async Task ManuallyRefreshFirebaseToken()
        {
            firebaseToken = await CrossFirebasePushNotification.Current.GetTokenAsync();

            WriteFirebaseTokenToConsole();
        }

        public static string GetDeviceModel()
        {
            return App.Resolve<IDeviceModelHelper>().GetModel();
        }

        /// <summary>
        /// Builds a new dictionary on each read from Current, keyed by the contract's property
        /// names, so the values reflect the latest installation id and token.
        /// </summary>
        public static IDictionary<string, string> Metadata
        {
            get
            {
                var contract = Current;
                return new Dictionary<string, string>
                {
                    {nameof(contract.Identifier), contract.Identifier},
                    {nameof(contract.Model), contract.Model},
                    {nameof(contract.Manufacturer), contract.Manufacturer},
                    {nameof(contract.DeviceName), contract.DeviceName},
                    {nameof(contract.Version), contract.Version},
                    {nameof(contract.AppVersion), contract.AppVersion},
                    {nameof(contract.AppBuild), contract.AppBuild},
                    {nameof(contract.Platform), contract.Platform},
                    {nameof(contract.InstallationId), contract.InstallationId},
                    {nameof(contract.FirebaseToken), contract.FirebaseToken},
                };
            }
        }

        public static CustomProperties CustomProperties
        {
            get
            {
                // Filled once from Metadata on the first read; later changes to the token or
                // installation id are not copied into the cached object.
                if (customProperties == null)
                {
                    customProperties = new CustomProperties();

                    foreach (var property in Metadata)
                    {
                        customProperties.Set(property.Key, property.Value);
                    }
                }
                return customProperties;
            }
        }

        private static void WriteFirebaseTokenToConsole()
        {
        }
    }
}
