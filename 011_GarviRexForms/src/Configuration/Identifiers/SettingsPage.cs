/*
 * Identifier strings for the settings page and its rows. These cover account actions such as
 * changing email or password, logout and delete; switches for staying logged in, touch sign-in and
 * reminder emails; and entries for help, terms, privacy, legal, logs, hotlines and more.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class SettingsPage 
    {
        public const string Id = "settingsPage";
        public const string AboutTorvevik = "tblCellAboutTorvevik";
        public const string Help = "tblCellHelp";
        public const string Terms = "tblCellTerms";
        public const string PrivacyPolicy = "tblCellPrivacy";
        public const string Legal = "tblCellLegal";
        public const string Share = "tblCellShare";
        public const string Version = "tblCellVersion";
        public const string ChangeEmail = "tblCellChangeEmail";
        public const string ChangePassword = "tblCellChangePassword";
        /// <summary>
        /// The Settings suffix keeps this value distinct from LoginPage.KeepLoggedIn, so the two
        /// switches do not share an identifier.
        /// </summary>
        public const string KeepLoggedIn = "swKeepLoggedInSettings";
        public const string UseTouchId = "swTouchId";
        public const string ReminderEmails = "swSendReminderEmails";
        public const string UnlinkLicense = "tblCellUnlink";
        public const string Logout = "tblCellLogout";
        public const string Delete = "tblCellDelete";
        public const string NotificationPreference = "tblCellNotificationPreference";
        public const string Renewals = "tblCellRenewals";
        public const string Duplicates = "tblCellDuplicates";
        public const string HealthCardAssistance = "tblCellHealthCardAssistance";
        public const string OrganDonor = "tblOrganDonor";
        public const string TrustedReaders = "tblTrustedReaders";
        public const string Logs = "tblSharedLogging";
        public const string UnclaimedProperty = "tblCellUnclaimedProperty";
        public const string Hotlines = "tblCellHotlines";
    }
}
