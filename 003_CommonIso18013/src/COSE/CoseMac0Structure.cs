namespace Common.Iso18013.COSE
{
    /// <summary>
    /// CoseMac0 Structure as defined in RFC8152
    /// </summary>
    /// <see href="https://tools.ietf.org/html/rfc8152"/>
    public sealed class CoseMac0Structure
    {
        /// <summary>
        /// The RFC 8152 context string for COSE_Mac0 is "MAC0".
        /// </summary>
        public string Context { get; set; } = "MAC0";

        public byte[] Protected { get; set; }
        
        /// <summary>
        /// An empty default means no external data is authenticated.
        /// </summary>
        public byte[] ExternalAad { get; set; } = {};
        
        public byte[] Payload { get; set; }
    }
}
