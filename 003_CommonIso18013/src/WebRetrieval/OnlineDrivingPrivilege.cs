/*
 * Maps one driving-privilege entry to JSON under snake_case names. The category code is always
 * written, even as null, while the issue date, expiry date and codes list are left out when null.
 */
using Newtonsoft.Json;

namespace Common.Iso18013.WebRetrieval
{
    public class OnlineDrivingPrivilege
    {
        [JsonProperty(PropertyName = "vehicle_category_code")]
        public string CategoryCode { get; set; }

        [JsonProperty(PropertyName = "issue_date", NullValueHandling = NullValueHandling.Ignore)]
        public string IssueDate { get; set; }

        [JsonProperty(PropertyName = "expiry_date", NullValueHandling = NullValueHandling.Ignore)]
        public string ExpiryDate { get; set; }

        [JsonProperty(PropertyName = "codes", NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<OnlinePrivilegeCode> Codes { get; set; }
    }
}
