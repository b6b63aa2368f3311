/*
 * Contract for an elliptic-curve key pair. It gives BouncyCastle and COSE public forms, the
 * allowed signature algorithms and ECDH agreement, and it signs and verifies either a ready hash
 * or raw data. It can also export the private key as PEM.
 */
using Common.Iso18013.COSE;
using Org.BouncyCastle.Crypto;
using System;
using System.Collections.Generic;

namespace Common.Iso18013.Crypto;

public interface ICurveKeys : IDisposable
{
    KnownCurve Curve { get; }

    AsymmetricKeyParameter BcPublic { get; }
    CoseKeyCommon CosePublic { get; }

    IReadOnlyCollection<SignatureAlgorithm> SignatureAlgorithmsAllowed { get; }
    bool KeyAgreementAllowed { get; }



    byte[] CalculateAgreementWith(ICurveKeys otherPartyPublicKey);

    byte[] SignHash(byte[] hash, SignatureAlgorithm signatureAlgorithm);

    bool VerifyHash(byte[] hash, byte[] signature, SignatureAlgorithm signatureAlgorithm);

    /// <summary>
    /// CertSignatureFactory passes unhashed bytes here and splits the result into equal r and s
    /// halves.
    /// </summary>
    byte[] SignData(byte[] data, SignatureAlgorithm signatureAlgorithm);

    bool VerifyData(byte[] data, byte[] signature, SignatureAlgorithm signatureAlgorithm);

    byte[] ExportPemPrivateKey();
}
