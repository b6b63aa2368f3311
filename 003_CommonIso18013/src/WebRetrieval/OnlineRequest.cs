/*
 * Top-level web retrieval request. Version, token and document type are always written, even when
 * null, and the namespace object starts non-null so field flags can be set directly.
 */
using Newtonsoft.Json;

namespace Common.Iso18013.WebRetrieval
{
    public class OnlineRequest
    {
        [JsonProperty(PropertyName = "version")]
        public string Version { get; set; }

        [JsonProperty(PropertyName = "token")]
        public string Token { get; set; }

        [JsonProperty(PropertyName = "docType")]
        public string DocType { get; set; }

        [JsonProperty(PropertyName = "nameSpaces")]
        public OnlineRequestNamespace Namespaces { get; set; } = new OnlineRequestNamespace();
    }
}
