/*
 * Identifier strings for the Medicaid card disclaimer page and its logo.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class MedicaidCardDisclaimerPageConstants 
    {
        public const string Id = "medicaidCardDisclaimerPage";
        public const string Logo = "logo";
    }
}
