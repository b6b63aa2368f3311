/*
 * Fixed lowercase link keys. A link path such as /renew gives PageKey "renew" in
 * AppLinkProcessor.GetDynamicLink, and VerifyYouRemoteLink equals the remote deep-link host that
 * processor recognises.
 */
namespace GarviRex.Forms.AppLinks
{
    public static class AppLinkConstants
    {
        public const string Renewal = "renew";
        public const string HealthCard = "health-card";
        public const string VerifyYouPro = "verify-you-pro";
        public const string DisplayRemoteVerifyYou = "display-remote-verify-you";
        public const string RemoteVerifyYouLink = "remote-verify-you-link";
        public const string VerifyYouRemoteLink = "verifyyouremotelink";
        public const string LDWFCredential = "wildlife";
    }
}
