/*
 * Top-level web retrieval response with version and document type. Issued-at and expiry are plain
 * longs that default to zero, and the returned fields sit under a namespace object created empty.
 */
using Newtonsoft.Json;

namespace Common.Iso18013.WebRetrieval
{
    public class OnlineResponse
    {
        [JsonProperty(PropertyName = "version")]
        public string Version { get; set; }

        [JsonProperty(PropertyName = "docType")]
        public string DocType { get; set; }

        [JsonProperty(PropertyName = "iat")]
        public long IssuedAt { get; set; }

        [JsonProperty(PropertyName = "exp")]
        public long Expires { get; set; }

        [JsonProperty(PropertyName = "nameSpaces")]
        public OnlineResponseNamespace Namespaces { get; set; } = new OnlineResponseNamespace();
    }
}
