/*
 * Holds fixed user-facing texts, URLs, phone numbers and wildlife tag labels. Most members are
 * const, which the compiler copies into each caller, so changing one means rebuilding the code
 * that uses it. Error.NoInternet and WildlifeTagOptions are static fields instead: they are read
 * at runtime, can be reassigned, and the list can be modified.
 */
using System.Collections.Generic;

namespace GarviRex.Forms.Helpers
{
    public static class Constants
    {
        public const string CameraDisclosure = "GarviRex requires permission to access your mobile device's camera to use this feature. Your camera is used in GarviRex for the purposes of scanning a credential to add to your account or for verification. The camera may also be used when submitting a request for user support. Your camera is not used without your express permission and approval.";
        public const string BluetoothDisclosure = "GarviRex requires permission to access your mobile device's Bluetooth to use this feature. Bluetooth is used when you choose to share your ISO 18013-5 compliant mDL to an authorized mDL reader device. Your mDL is not shared over Bluetooth without your express permission and approval.";
        public const string BluetoothDisabled = "Is Bluetooth enabled? Bluetooth is used to share your ISO 18013-5 compliant mDL to an authorized mDL reader device. Your mDL is not shared over Bluetooth without your express permission and approval.";
        public const string LocationDisclosure = "GarviRex requires permission to access your device's precise location to use this feature. Your location is used to determine where a commercial scan occurs for compliance purposes.";

        public const string OrganDonorRegistrationDefaultUrl =
            "https://registry.donor-network.example/RegisterGarviRex";

        public const string LastUpdated = "Last Updated";
        public const string RealIdReadMoreUrl = "https://apps.gov-portal.example/apps/la/RealID";
        public const string PullToRefresh = "Pull down to refresh";

        /// <summary>
        /// Groups error texts; NoInternet is a static field rather than a const, so it can be
        /// reassigned at runtime.
        /// </summary>
        public class Error
        {
            public static string NoInternet = "You are currently offline. Please reconnect to the internet and try again.";
        }

        public const string WildlifeRevoked = "REVOKED";
        public const string WildlifeLifetime = "Lifetime";
        public const string WildlifeStandard = "Standard";
        public const string WildlifeTextMessageBody = "REPORT";
        public const string WildlifePhoneNumber = "985-555-5555";
        public const string WildlifeHarvestUrl = "https://www.google.com";
        public const string WildlifeTextToValidate = "Text to Validate";
        public const string WildlifeCallToValidate = "Call to Validate";
        public const string WildlifeValidateOnline = "Validate Online";
        /// <summary>
        /// Builds one shared, mutable list from the three labels in call, text, online order. It
        /// holds the same strings as the constants, so comparisons against them match, and a change
        /// made by any caller is seen by all others.
        /// </summary>
        public static List<string> WildlifeTagOptions = new List<string> { WildlifeCallToValidate, WildlifeTextToValidate, WildlifeValidateOnline };
    }
}
