/*
 * A disposable key pair on a known curve that exposes its public key in both BouncyCastle and COSE
 * form. It reports which signature algorithms it allows and whether it allows key agreement, and
 * offers agreement with another key, signing and verification over hashes or data, and PEM export
 * of the private key.
 */
using Common.Iso18013.COSE;
using Org.BouncyCastle.Crypto;
using System;
using System.Collections.Generic;

namespace Common.Iso18013.Crypto
{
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

        byte[] SignData(byte[] data, SignatureAlgorithm signatureAlgorithm);
        bool VerifyData(byte[] data, byte[] signature, SignatureAlgorithm signatureAlgorithm);

        byte[] ExportPemPrivateKey();

    }
}
