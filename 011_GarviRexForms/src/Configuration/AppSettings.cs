/*
 * Reads and writes five configuration strings in plain Preferences and exposes fixed links and
 * platform-dependent labels. IsConfigured and IsProduction are derived from the stored strings.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Configuration
{
    /// <summary>
    /// Settings are kept in plain preferences under keys prefixed with "garvirex_". Each reads null
    /// until it is set.
    /// </summary>
    public class AppSettings : IAppSettings
    {
        /// <summary>
        /// Prefixed onto each key, so for example the environment setting is stored under
        /// "garvirex_environment".
        /// </summary>
        const string @namespace = "garvirex_";

        const string apiUrl = @namespace + "apiurl_key";
        const string environment = @namespace + "environment";
        const string appCenterApiKey = @namespace + "appcenterapikey_key";
        const string cognexLicenseKey = @namespace + "cognexlicensekey_key";
        const string defaultPublicKey = @namespace + "defaultpublickey_key";

        public string ApiUrl
        {
            get => Preferences.Get(apiUrl, null);
            set => Preferences.Set(apiUrl, value);
        }

        public string Environment
        {
            get => Preferences.Get(environment, null);
            set => Preferences.Set(environment, value);
        }

        public string AppCenterApiKey
        {
            get => Preferences.Get(appCenterApiKey, null);
            set => Preferences.Set(appCenterApiKey, value);
        }

        public string CognexLicenseKey
        {
            get => Preferences.Get(cognexLicenseKey, null);
            set => Preferences.Set(cognexLicenseKey, value);
        }

        public string DefaultPublicKey
        {
            get => Preferences.Get(defaultPublicKey, null);
            set => Preferences.Set(defaultPublicKey, value);
        }

        public string InAppPurchaseIdentifier => Device.RuntimePlatform == Device.Android ? "IN_APP_PURCHASE_PRODUCT_ID" : "IN_APP_PURCHASE_PRODUCT_ID";

        public string PrivacyPolicyUrl => "https://garvirex.example/privacy/";
        public string LegalUrl => "https://garvirex.example/legal/";
        public string CovidReadMore => "https://garvirex.example/support#Covid%20Status";
        public string CareersUrl => "https://torvevik.example/careers";

        public string UnclaimedPropertyUrl => "https://dorneto.unclaimedproperty.example";

        /// <summary>
        /// Android gets a generic label; every other platform gets the Touch/Face ID label.
        /// </summary>
        public string BiometricAuthName => Device.RuntimePlatform == Device.Android ? "Biometric" : "Touch/Face ID";

        /// <summary>
        /// True only when all four of these strings have been set; Environment is not part of the
        /// check.
        /// </summary>
        public bool IsConfigured => ApiUrl != null && AppCenterApiKey != null && CognexLicenseKey != null && DefaultPublicKey != null;
        /// <summary>
        /// The comparison upper-cases the value first, so "prod", "Prod" and "PROD" all count as
        /// production.
        /// </summary>
        public bool IsProduction => Environment.ToUpper() == "PROD";
    }
}
