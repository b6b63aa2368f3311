/*
 * Nests the requested field flags under the org.iso.18013.5.1 key, created empty by default.
 */
using Newtonsoft.Json;

namespace Common.Iso18013.WebRetrieval
{
    public class OnlineRequestNamespace
    {
        [JsonProperty(PropertyName = "org.iso.18013.5.1")]
        public OnlineFieldRequests MdlFieldRequests { get; set; } = new OnlineFieldRequests();
    }
}
