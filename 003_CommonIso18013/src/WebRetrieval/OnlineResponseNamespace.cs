/*
 * Holds the returned field values under the org.iso.18013.5.1 key, starting from an empty
 * instance.
 */
using Newtonsoft.Json;

namespace Common.Iso18013.WebRetrieval
{
    public class OnlineResponseNamespace
    {
        [JsonProperty(PropertyName = "org.iso.18013.5.1")]
        public OnlineFieldResponses OnlineFieldResponses { get; set; } = new OnlineFieldResponses();
    }
}
