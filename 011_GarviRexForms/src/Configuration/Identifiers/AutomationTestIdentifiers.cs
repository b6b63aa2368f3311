/*
 * Gives the settings page's automation ids test-oriented names; every field is a const copy of a
 * SettingsPage constant, so both always hold the same string within one build.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    /// <summary>
    /// Automation ids the settings page XAML uses; each is the matching SettingsPage identifier.
    /// </summary>
    public static class AutomationTestIdentifiers
    {
        /// <summary>
        /// Consts are compiled into the code that reads them, so after changing a SettingsPage
        /// value every assembly using these fields must be rebuilt.
        /// </summary>
        public const string PageSettings = SettingsPage.Id;
        public const string TableAbout = SettingsPage.AboutTorvevik;
        public const string TableHelpAndFaq = SettingsPage.Help;
        public const string TableTermsConditions = SettingsPage.Terms;
        public const string TablePrivacyPolicy = SettingsPage.PrivacyPolicy;
        public const string TableShare = SettingsPage.Share;
        public const string TableVersion = SettingsPage.Version;
        public const string TableChangeEmail = SettingsPage.ChangeEmail;
        public const string TableChangePassword = SettingsPage.ChangePassword;
        public const string TableUseTouchIdToggle = SettingsPage.UseTouchId;
        /// <summary>
        /// Lookups match on the value, so renaming a field here does not change the id.
        /// </summary>
        public const string TableDLUnlink = SettingsPage.UnlinkLicense;
        public const string TableLogout = SettingsPage.Logout;
        public const string TableDelete = SettingsPage.Delete;
        public const string TableNotifications = SettingsPage.NotificationPreference;
        public const string TableRenewals = SettingsPage.Renewals;
        public const string TableDuplicate = SettingsPage.Duplicates;
        public const string TableHealthCardAssistance = SettingsPage.HealthCardAssistance;
        public const string TableOrganDonor = SettingsPage.OrganDonor;
        public const string TableSharedLogging = SettingsPage.Logs;
        public const string TableUnclaimedProperty = SettingsPage.UnclaimedProperty;
        public const string TableHotlines = SettingsPage.Hotlines;
    }
}
