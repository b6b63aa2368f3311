/*
 * Identifier and dismiss label for the license expiration reminder popup.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public class LicenseExpirationReminderPopup
    {
        public const string Id = "licenseExpirationReminderPopup";
        public const string Dismiss = "No";
    }
}
