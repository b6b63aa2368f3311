namespace Common.Iso18013.COSE
{
    /// <summary>
    /// Holds the fields of a COSE Sig_structure for a single signer; the byte arrays default to
    /// empty rather than null, so an unset field still encodes as a zero-length byte string.
    /// </summary>
    public sealed class CoseSign1SigStructure
    {
        /// <summary>
        /// type of signature being used for CoseSigStruct using COSE's Signature1 structure in CBOR.  This value is hard coded as COSE requires 'Signature1' string as a first value in Signature.
        /// </summary>
        public string Context { get; set; } = "Signature1";

        /// <summary>
        /// CBOR encoded protected Header in bytes
        /// </summary>
        public byte[] Protected { get; set; } = new byte[0];

        /// <summary>
        /// Allows for extensions to security protections.
        /// </summary>
        public byte[] ExternalAad { get; set; } = new byte[0];

        /// <summary>
        /// Payload in bytes
        /// </summary>
        public byte[] Payload { get; set; } = new byte[0];
    }
}
