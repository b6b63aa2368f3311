/*
 * Data types for a biometric authentication request. The configuration fixes its reason at
 * construction and always starts with an empty help-text set; the help texts hold messages for
 * particular scan problems; the result derives Authenticated from its status.
 */
namespace GarviRex.Forms.PlatformServices
{
    public class AuthenticationRequestConfiguration
    {
        public string Reason { get; }

        public string CancelTitle { get; set; }

        public string FallbackTitle { get; set; }

        public AuthenticationHelpTexts HelpTexts { get; }

        public bool AllowAlternativeAuthentication { get; set; }

        /// <summary>
        /// Starts as true unless a caller turns it off.
        /// </summary>
        public bool UseDialog { get; set; } = true;

        public AuthenticationRequestConfiguration(string reason)
        {
            Reason = reason;
            HelpTexts = new AuthenticationHelpTexts();
        }
    }

    public class AuthenticationHelpTexts
    {
        public string MovedTooFast { get; set; }
        public string MovedTooSlow { get; set; }

        public string Partial { get; set; }

        public string Insufficient { get; set; }

        public string Dirty { get; set; }
    }

    public class BiometricAuthenticationResult
    {
        /// <summary>
        /// True only for Succeeded; every other status reads as not authenticated.
        /// </summary>
        public bool Authenticated => Status == FingerprintAuthenticationResultStatus.Succeeded;

        public FingerprintAuthenticationResultStatus Status { get; set; }

        public string ErrorMessage { get; set; }
    }
}
