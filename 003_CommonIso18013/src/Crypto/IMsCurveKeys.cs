/*
 * A narrower key contract than ICurveKeys, limited to the curve, a BouncyCastle public key, and
 * signing and verification over data or hashes, with no agreement, COSE form, disposal or export.
 */
using Org.BouncyCastle.Crypto;

namespace Common.Iso18013.Crypto
{
    public interface IMsCurveKeys
    {
        KnownCurve Curve { get; }
        AsymmetricKeyParameter Public { get; }

        byte[] SignData(byte[] data, SignatureAlgorithm signatureAlgorithm);
        byte[] SignHash(byte[] hash, SignatureAlgorithm signatureAlgorithm);
        bool VerifyData(byte[] data, byte[] signature, SignatureAlgorithm signatureAlgorithm);
        bool VerifyHash(byte[] hash, byte[] signature, SignatureAlgorithm signatureAlgorithm);
    }
}
