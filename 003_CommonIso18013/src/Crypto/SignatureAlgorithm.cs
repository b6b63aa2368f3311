/*
 * Signature algorithms in which the three ES entries carry an OID and a digest name, while EdDSA
 * carries neither.
 */
namespace Common.Iso18013.Crypto
{
    public enum SignatureAlgorithm
    {
        [OidName("1.2.840.10045.4.3.2"), DigestName("SHA-256")]
        ES256 = -7,
        [OidName("1.2.840.10045.4.3.3"), DigestName("SHA-384")]
        ES384 = -35,
        [OidName("1.2.840.10045.4.3.4"), DigestName("SHA-512")]
        ES512 = -36,
        EdDSA = -8,
    }
}
