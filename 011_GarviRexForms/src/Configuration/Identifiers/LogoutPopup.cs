/*
 * Identifier for the logout popup and labels for both logout options.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public class LogoutPopup : BasePopup
    {
        public const string Id = "logoutPopup";
        public const string Logout = "Logout";
        public const string LogoutAllDevices = "Logout All Devices";
    }
}
