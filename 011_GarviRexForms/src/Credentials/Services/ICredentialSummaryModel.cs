/*
 * Holds credential counts for a summary; HasItems and the formatted count are get-only, so callers
 * cannot assign them.
 */
namespace GarviRex.Forms.Credentials.Services
{
	public interface ICredentialSummaryModel
	{
		int Count { get; set; }
        bool HasItems { get; }
        int ExpiredOrExpiringCount { get; set; }
        string ExpiredOrExpiringCountFormatted { get; }
    }
}
