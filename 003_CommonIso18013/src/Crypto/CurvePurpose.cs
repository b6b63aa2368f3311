/*
 * Bit flags for the uses a key is allowed.
 */
using System;

namespace Common.Iso18013.Crypto
{
    [Flags]
    public enum CurvePurpose
    {
        None = 0b0000,
        CertificateUsage = 0b0001,
        ECDH = 0b0010,
        ECDSA = 0b0100,
        EdDSA = 0b1000,
        /// <summary>
        /// DSA is 0b0100 | 0b1000 = 0b1100, so HasFlag(DSA) is true only when both signing bits are
        /// set.
        /// </summary>
        DSA = ECDSA | EdDSA,
        KeyAgreement = ECDH,
        SigningEcdsa = ECDSA,
        SigningEd = EdDSA
    }
}
