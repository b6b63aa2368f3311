/*
 * Per-type credential count for a summary, with a badge text for the expired or expiring count.
 */
namespace GarviRex.Forms.Credentials.Services
{
    public class CredentialSummaryItemModel
    {
        public CredentialSummaryItemModel()
        {
        }

        public CredentialSummaryItemModel(int count)
        {
            Count = count;
        }

        public int Count { get; set; }

        public bool HasItems => Count > 0;

        public int ExpiredOrExpiringCount { get; set; }

        public string ExpiredOrExpiringCountFormatted
        {
            get
            {
                // Zero or less shows nothing, 1 to 9 show the number, and 10 or more show "9+", so
                // 12 becomes "9+".
                if (ExpiredOrExpiringCount <= 0)
                {
                    return string.Empty;
                }
                else if (ExpiredOrExpiringCount <= 9)
                {
                    return ExpiredOrExpiringCount.ToString();
                }

                return "9+";
            }
        }
    }
}
