/*
 * Identifier strings for the logs page and its cancel and save buttons.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class LogsPage 
    {
        public const string Id = "logsPage";
        public const string CancelButton = "btnCancelButton";
        public const string SaveChangesButton = "btnSaveChangesButton";
    }
}
