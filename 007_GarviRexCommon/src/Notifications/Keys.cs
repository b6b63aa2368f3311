/*
 * Fixed camelCase key strings for notifications; for example, RefreshLicense holds
 * "refreshLicense".
 */
namespace GarviRex.Common.Notifications
{
    public static class Keys
    {
        public const string ExternalUrl = "externalUrl";
        public const string RefreshLicense = "refreshLicense";
        public const string Logout = "logout";
        public const string UpdateLegalPopup = "updateLegalPopup";
    }
}
