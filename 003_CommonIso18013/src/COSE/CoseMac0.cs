using System.Collections.Generic;

namespace Common.Iso18013.COSE
{
    /// <summary>
    /// CoseMac0 message as define in RFC8152
    /// </summary>
    /// <see href="https://tools.ietf.org/html/rfc8152"/>
    public sealed class CoseMac0
    {
        /// <summary>
        /// The default is a header that is already serialized, and it is used exactly as stored.
        /// </summary>
        public byte[] Protected { get; set; } = new byte[] {0xa1, 0x01, 0x05};
        
        public Dictionary<uint, byte[]> Unprotected { get; set; } = new Dictionary<uint, byte[]>();
        
        public byte[] Payload { get; set; }
        
        public byte[] Tag { get; set; }
    }
}
