/*
 * The values are COSE algorithm numbers, and the attributes give the X.509 OID and digest name.
 */
namespace Common.Iso18013.Crypto;

public enum SignatureAlgorithm
{
	[OidName("1.2.840.10045.4.3.2")]
	[DigestName("SHA-256")]
    ES256 = -7,

	[OidName("1.2.840.10045.4.3.3")]
	[DigestName("SHA-384")]
    ES384 = -35,

	[OidName("1.2.840.10045.4.3.4")]
	[DigestName("SHA-512")]
	ES512 = -36,

    /// <summary>
    /// EdDSA carries neither attribute.
    /// </summary>
    EdDSA = -8
}
