/*
 * Bit flags for allowed key uses; DSA combines ECDSA and EdDSA.
 */
using System;

namespace Common.Iso18013.Crypto;

[Flags]
public enum CurvePurpose
{
    None = 0,
    CertificateUsage = 1 << 0,
    ECDH = 1 << 1,
    ECDSA = 1 << 2,
    EdDSA = 1 << 3,
    DSA = ECDSA | EdDSA,
}
