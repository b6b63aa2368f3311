/*
 * Maps one restriction code of a driving privilege to JSON: the code, its sign and an optional
 * integer value, each omitted from the output when null.
 */
using Newtonsoft.Json;

namespace Common.Iso18013.WebRetrieval
{
    public class OnlinePrivilegeCode
    {
        [JsonProperty(PropertyName = "code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "sign", NullValueHandling = NullValueHandling.Ignore)]
        public string Sign { get; set; }

        [JsonProperty(PropertyName = "value", NullValueHandling = NullValueHandling.Ignore)]
        public int? Value { get; set; }
    }
}
