/*
 * Identifier string for the Medicaid card list page.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class MedicaidCardListPageConstants
    {
        public const string Id = "medicaidCardListPage";
    }
}
