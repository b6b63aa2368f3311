namespace GarviRex.Common.Unified.Features.Notifications
{
    /// <summary>
    /// Values are camelCase strings, unlike the PascalCase constant names. Senders and receivers
    /// must use the same text, so renaming a constant keeps the wire text but changing a value does
    /// not.
    /// </summary>
    public static class Keys
    {
        /// <summary>
        /// Notify the mobile client to logout.
        /// </summary>
        public const string Logout = "logout";

        /// <summary>
        /// Open the app or redirect the client to an external URL stored in payload["url"].
        /// </summary>
        public const string ExternalUrl = "externalUrl";

        /// <summary>
        /// Notify the admin console that a license's updatedUtc field has been changed and
        /// that it needs to refetch the data.
        /// </summary>
        public const string RefreshLicense = "refreshLicense";

        /// <summary>
        /// Notify the client that a license has been deleted.
        /// </summary>
        public const string LicenseUnlinked = "licenseUnlinked";

        /// <summary>
        /// Notify the client that they need to accept the new terms
        /// </summary>
        public const string UpdateLegalPopup = "updateLegalPopup";
    }
}
