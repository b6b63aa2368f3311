/*
 * Holds the key names under which settings are stored and looked up. Each value is the exact key
 * text, so renaming a member is harmless but editing a string makes readers look up a different
 * setting. The spellings mix spaced phrases, parentheses and single identifiers, and often differ
 * from the member names, so lookups should go through these members rather than retyped text.
 */
using System;

namespace GarviRex.Common.Unified.Features.Settings
{
    /// <summary>
    /// Most members are const, so their values are compiled into each calling assembly, and a
    /// changed string reaches a caller only after that caller is rebuilt.
    /// </summary>
    public static class SettingKeys
    {
        /// <summary>
        /// Retyped text would need the exact spacing, casing and parentheses, as in the key two
        /// lines below.
        /// </summary>
        public const string PasswordComplexityRegex = "Password Complexity Regex";
        public const string PasswordComplexityRequirementsHtml = "Password Complexity Requirements HTML";
        public const string FailedLoginExpirationMinutes = "Failed Login Expiration (Minutes)";
        public const string MaxFailedLoginAttempts = "Max Failed Login Attempts";

        public const string TermsOfServiceHash = "Terms of Service Hash";
        public const string TermsOfServiceContent = "Terms of Service Content";

        /// <summary>
        /// The stored key text differs from the member name, so searching stored settings needs the
        /// string, not the member name.
        /// </summary>
        public const string AboutUrl = "About Torvevik Url";
        public const string HelpUrl = "Help Url";

        public const string TermsOfUseUrl = "Terms of Use URL";

        public const string CovidStatusDisclaimer = "Covid Status Disclaimer";
        
        public const string VaccinationNotFoundMessage = "Vaccination Not Found Message";
        public const string CovidHealthCardNotFoundMessage = "COVID-19 Health Card Not Found Message";
        public const string CovidUrl = "Covid-19 Information Url";

        public const string ShareTitle = "Social Media Post Title";
        public const string ShareText = "Social Media Post Text";
        public const string ShareUrl = "Social Media Post Url";

        public const string VerifyYouSlidingWindow = "VerifyYou Sliding Window";
        public const string VerifyYouBannableInternalVerifyYouErrorTypes = "VerifyYou Errors That Ban";
        public const string VerifyYouBanTable = "VerifyYou Banning Table";
        public const string VerifyYouLeaseTime = "VerifyYou offline lease time";

        public const string DefaultServerPrivateKeyThumbprint = "Default Server Private Key Thumbprint";

        /// <summary>
        /// From here on, many keys are written as single identifiers equal to their member names.
        /// </summary>
        public const string VerifyYouProRecurlyPublicKey = "VerifyYouProRecurlyPublicKey";
        public const string VerifyYouProRecurlyPrivateKey = "VerifyYouProRecurlyPrivateKey";
        public const string VerifyYouProRecurlySubdomain = "VerifyYouProRecurlySubdomain";
        public const string VerifyYouProRecurlyScannerBaseLimit = "VerifyYouProRecurlyScannerBaseLimit";
        public const string VerifyYouProRecurlyScannerInterval = "VerifyYouProRecurlyScannerInterval";
        public const string VerifyYouProDisclosureContent = "Verify You Pro Disclosure Content";


        public const string FirebaseApiKey = "FirebaseApiKey";
        public const string FirebaseDynamicLinkEndpoint = "FirebaseDynamicLinkEndpoint";
        public const string FirebaseDynamicLinkUriPrefix = "FirebaseDynamicLinkUriPrefix";
        public const string FirebaseDynamicLinkRemoteDeepLinkUrl = "FirebaseDynamicLinkRemoteDeepLinkUrl";
        public const string FirebaseDynamicLinkiOSCustomUrlScheme = "FirebaseDynamicLinkiOSCustomUrlScheme";
        public const string FirebaseDynamicLinkAndroidPackageName = "FirebaseDynamicLinkAndroidPackageName";
        public const string FirebaseDynamicLinkDesktopFallbackLinkUrl = "FirebaseDynamicLinkDesktopFallbackLinkUrl";

        public const string PushNotificationBatchCount = "PushNotificationBatchCount";

        public const string RenewalConvenienceFee = "RenewalConvenienceFee";
        public const string RenewalsEnabled = "RenewalsEnabled";
        public const string RenewalEligibilityRequirements = "RenewalEligibilityRequirements";
        public const string RenewalCertifyConditions = "RenewalCertifyConditions";
        public const string RenewalEmailReportToAddresses = "RenewalEmailReportToAddresses";
        public const string DuplicateEligibilityRequirements = "DuplicateEligibilityRequirements";
        public const string DuplicateCertifyConditions = "DuplicateCertifyConditions";
        public const string SampleLicenseIsEligibleForRenewal = "SampleLicenseIsEligibleForRenewal";

        public const string SimilarDeviceLoginBypassEnabled = "SimilarDeviceLoginBypassEnabled";

        public const string FullHealthCardRequestCheckEnabled = "FullHealthCardRequestCheckEnabled";
        
        public const string EncryptLicenseCacheData = "Encrypt License Cache Data";
        public const string LicenseDetailsCacheEnabled = "LicenseDetailsCacheEnabled";
        public const string LicenseStatusCacheEnabled = "LicenseStatusCacheEnabled";
        public const string LicenseStatusCacheDuration = "LicenseStatusCacheDuration";
        public const string MedicaidResponseCacheDuration = "MedicaidResponseCacheDuration";

        public const string WildlifeCardEnabled = "Wildlife Card Enabled";
        public const string WildlifeAccountUrl = "Wildlife Account URL";
        public const string WildlifeCallPhoneNumber = "Wildlife Call Phone Number";
        public const string WildlifeTextToTagNumber = "Wildlife Text to Tag Number";
        

        public const string PingStatusLastUpdated = "Ping Status Last Updated";

        /// <summary>
        /// This is a composite format string, not a usable key: callers must fill the {0}
        /// placeholder first. For example, string.Format(SettingKeys.CurrentAppVersion, "X") gives
        /// "CurrentXVersion".
        /// </summary>
        public const string CurrentAppVersion = "Current{0}Version";
        public const string AlertUserOfVersionUpgradeEnabled = "AlertUserOfVersionUpgradeEnabled";

        /// <summary>
        /// Obsolete members keep their strings and still resolve the same setting. The attribute
        /// only flags each use with the shown message.
        /// </summary>
        [Obsolete("Use the mDL feature flag instead")]
        public const string AllowMdlEmails = "Allowed mDL Emails";

        [Obsolete("Core API should use Feature Flags instead.")]
        public const string AllowedVREmails = "Allowed VR Emails";
        [Obsolete("Core API should use Feature Flags instead.")]
        public const string AllowedVRRenewalEmails = "Allowed VR Renewal Emails";

        /// <summary>
        /// This key carries no Obsolete attribute, unlike the two before it.
        /// </summary>
        public const string AllowedMCOEmails = "Allowed MCO Emails";

        public const string UseIACATestCertificate = "Use IACA Test Certificate to Provision mDLs";

        public const string RenderMedicaidIdCard = "Render Medicaid Id Card";

        public const string RemoteVerifyYouTimeoutSeconds = "Remote Verify You Code Timeout Seconds";

        public const string VerifyYouProUrl = "VerifyYou Pro Portal Url";

        public const string VerifyYouProApiKey = "VerifyYou Pro ApiKey";
        public const string OrganDonorSiteBaseUrl = "Organ Donor Site Base Url";
        /// <summary>
        /// nameof yields "OrganDonorStatusUrl", so this key always equals the member name and
        /// changes with it on a rename.
        /// </summary>
        public const string OrganDonorStatusUrl = nameof(OrganDonorStatusUrl);
        public const string OrganDonorApiKey = "Organ Donor Api Key";
        /// <summary>
        /// This and the next members are static fields rather than const. They can be reassigned at
        /// run time, are read at run time instead of being compiled into callers, and cannot be
        /// used where a constant is required, such as case labels or attribute arguments.
        /// </summary>
        public static string ConcealedCarryPermitPhoneNumber = "ConcealedCarryPermitPhoneNumber"; 
        public static string ConcealedCarryPermitVerifyUrl = "ConcealedCarryPermitVerifyUrl";
        public static string ConcealedCarryPermitRenewalUrl = "ConcealedCarryPermitRenewalUrl";

        /// <summary>
        /// Static like the three above, and its key text does not match its member name.
        /// </summary>
        public static string VehicleRegistrationIntellectualTechologyResponseCacheEnabled = "ITI Response Blob Storage Caching Enabled";
    }
}
