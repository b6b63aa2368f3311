namespace GarviRex.Forms.Configuration.Identifiers
{
    /// <summary>
    /// Automation ids of the renewal page's two action buttons.
    /// </summary>
    public static class RenewalPageAccessibilityIdentifiers
    {
        public const string CheckEligibilityButton = "btnCheckEligibility";
        public const string ProcessButton = "btnProcess";
    }
}
