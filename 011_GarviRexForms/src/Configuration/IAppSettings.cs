/*
 * Read-only settings contract: API endpoint, environment name, keys, URLs opened by the app, and
 * flags such as IsConfigured and IsProduction.
 */
namespace GarviRex.Forms.Configuration
{
    public interface IAppSettings
    {
        string ApiUrl { get; }
        string Environment { get; }
        string AppCenterApiKey { get; }
        string CognexLicenseKey { get; }
        string DefaultPublicKey { get; }
        bool IsConfigured { get; }
        string InAppPurchaseIdentifier { get; }

        string PrivacyPolicyUrl { get; }
        string LegalUrl { get; }
        string CovidReadMore { get; }
        string CareersUrl { get; }
        string UnclaimedPropertyUrl { get; }
        string BiometricAuthName { get; }

        bool IsProduction { get; }
    }
}
