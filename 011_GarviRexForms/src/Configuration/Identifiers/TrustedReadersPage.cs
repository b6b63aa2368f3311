/*
 * Identifier strings for the trusted readers page; its two button values match those in LogsPage.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class TrustedReadersPage 
    {
        public const string Id = "trustedReadersPage";
        public const string ClearButton = "btnCancelButton";
        public const string SaveChangesButton = "btnSaveChangesButton";
    }
}
