/*
 * Identifier strings for the dashboard page and its tabs. Each tab has an identifier and a display
 * text; StatusTab pairs with CovidStatusTabText, and SettingsTab is shown as "Menu".
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class DashboardPage
    {
        public const string Id = "dashboardPage";
        public const string HomeTab = "homeTab";
        public const string HomeTabText = "Home";
        public const string VerifyYouTab = "verifyyouTab";
        public const string VerifyYouTabText = "VerifyYou";
        public const string ShareTab = "shareTab";
        public const string ShareTabText = "Share";
        public const string ScanTab = "scanTab";
        public const string ScanTabText = "Scan";
        public const string StatusTab = "licenseStatusTab";
        public const string CovidStatusTabText = "COVID-19";
        public const string SettingsTab = "settingsTab";
        public const string SettingsTabText = "Menu";
    }
}
