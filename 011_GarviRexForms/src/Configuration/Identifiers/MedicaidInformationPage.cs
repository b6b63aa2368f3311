/*
 * Identifier string for the Medicaid information page.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class MedicaidInformationPage
    {
        public const string Id = "medicaidInformation";
    }
}
