/*
 * Identifier string for the Medicaid card details page.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class MedicaidCardDetailsPageConstants 
    {
        public const string Id = "medicaidCardDetailsPage";
    }
}
