/*
 * Identifier strings for the active license page and its elements: status bar, last-update label,
 * license info and image, seal, valid icon, and the refresh, view, close and display buttons.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class ActiveLicensePage
    {
        public const string Id = "activeLicensePage";
        public const string StatusBar = "vwStatusBar";
        public const string LastUpdated = "lblLastUpdate";
        public const string LicenseInfo = "licenseInfo";
        public const string LicenseImage = "imgLicense";
        public const string StateSeal = "imgStateSeal";
        public const string ValidIcon = "imgValidIcon";
        public const string RefreshButton = "btnRefresh";
        public const string ViewButton = "btnViewCard";
        public const string CloseButton = "btnClose";
        public const string DisplayMdlButton = "btnDisplayMdl";
    }
}
