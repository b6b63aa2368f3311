/*
 * Wraps a .NET ECDsa key pair taken from an X.509 certificate behind the CurveKeyBase contract.
 * The constructor resolves the certificate's curve through KnownCurves by OID and accepts only EC2
 * curves. It builds the BouncyCastle and COSE public keys from the same exported X and Y
 * coordinates. The private key is loaded only when the certificate has one, and each signing
 * method checks for it. Signing and verifying data map the COSE signature algorithm to a .NET hash
 * through GetDigest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Common.Iso18013.COSE;
using Org.BouncyCastle.Crypto;
using EcPublicKey = Common.Iso18013.COSE.EcPublicKey;

namespace Common.Iso18013.Crypto
{
    /// <summary>
    /// Curve keys where the private key is managed outside of the the process
    /// </summary>
    public sealed class MsCurveKeys : CurveKeyBase
    {
        private ECDsa publicKey;
        /// <summary>
        /// Stays null for a public-only certificate; SignHash and SignData then throw.
        /// </summary>
        private ECDsa privateKey;

        /// <summary>
        /// Construct the curve keys from an x509 certificate
        /// </summary>
        /// <param name="certificate">The certificate - may contain a private key</param>
        public MsCurveKeys(X509Certificate2 certificate)
        {
            publicKey = certificate.GetECDsaPublicKey() ?? throw new Exception("Could not get public key");
            // Exports with false, so only public parameters (curve and Q) are read.
            var parameter = publicKey.ExportParameters(false);
            // Matches on the exported curve OID, e.g. 1.2.840.10045.3.1.7 selects P256; an OID not
            // in KnownCurves.All throws.
            Curve = KnownCurves.All.SingleOrDefault(x => x.Oid == parameter.Curve.Oid.Value) ?? throw new Exception($"Unknown curve {parameter.Curve.Oid.Value}");
            if (Curve.CurveStorage != CurveStorage.EC2)
                throw new NotSupportedException("I'm being lazy - if you need anything other than P-* then added when it comes upt. This provider will probably never be used anyway");
            if (certificate.HasPrivateKey)
                privateKey = certificate.GetECDsaPrivateKey() ?? throw new Exception("Could not get private key");
            
            BcPublic = GetECPublicKeyParameters(parameter.Q.X, parameter.Q.Y);
            CosePublic = new EcPublicKey
            {
                CurveIdentifier = Curve.CoseIdentifier,
                XCoord = parameter.Q.X,
                YCoord = parameter.Q.Y
            };
            
            // Key agreement is advertised only when the curve's purpose flags include ECDH, which
            // holds for every EC2 curve in KnownCurves.
            KeyAgreementAllowed = (Curve.V1CurvePurpose & CurvePurpose.ECDH) != 0;
            SignatureAlgorithmsAllowed = Curve.SignatureAlgorithms!;
        }

        /// <inheritdoc/>
        public override KnownCurve Curve { get; }
    
        /// <inheritdoc/>
        public override AsymmetricKeyParameter BcPublic { get; }
        public override CoseKeyCommon CosePublic { get; }

        /// <inheritdoc/>
        public override IReadOnlyCollection<SignatureAlgorithm> SignatureAlgorithmsAllowed { get; }

        /// <inheritdoc/>
        public override bool KeyAgreementAllowed { get; }

        public override byte[]? SignHash(byte[] hash, SignatureAlgorithm signatureAlgorithm)
        {
            if (privateKey is null)
                throw new Exception("Missing private key");

            // Signs a hash the caller has already computed, so no digest is chosen here.
            return privateKey.SignHash(hash);
        }

        public override bool VerifyHash(byte[] hash, byte[] signature, SignatureAlgorithm signatureAlgorithm) => publicKey.VerifyHash(hash, signature);

        public override byte[]? SignData(byte[] data, SignatureAlgorithm signatureAlgorithm)
        {
            if (privateKey is null)
                throw new Exception("Missing private key");

            // The data is hashed with the digest GetDigest picks before signing, e.g. ES384 hashes
            // with SHA-384.
            return privateKey.SignData(data, GetDigest(signatureAlgorithm));
        }

        public override bool VerifyData(byte[] data, byte[] signature, SignatureAlgorithm signatureAlgorithm) => publicKey.VerifyData(data, signature, GetDigest(signatureAlgorithm));

        public override byte[] CalculateAgreementWith(ICurveKeys otherPartyPublicKey) => throw new NotImplementedException("Will probably never be used");

        /// <summary>
        /// Disposes the ECDsa objects only on the disposing path, after the base class has run its
        /// own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (!disposing)
                return;

            privateKey?.Dispose();
            publicKey?.Dispose();
        }

        protected override void ReleaseUnmanagedResources()
        {
            publicKey = null;
            privateKey = null;
        }

        /// <summary>
        /// Maps ES512, ES384 and ES256 to SHA-512, SHA-384 and SHA-256. Any other algorithm, EdDSA
        /// included, throws NotSupportedException, so SignData and VerifyData work only with these
        /// three.
        /// </summary>
        private static HashAlgorithmName GetDigest(SignatureAlgorithm signatureAlgorithm) =>
            signatureAlgorithm switch
            {
                SignatureAlgorithm.ES512 => HashAlgorithmName.SHA512,
                SignatureAlgorithm.ES384 => HashAlgorithmName.SHA384,
                SignatureAlgorithm.ES256 => HashAlgorithmName.SHA256,
                _ => throw new NotSupportedException($"Signature Algorithm {signatureAlgorithm} is not supported by ISO/IEC DIS 18013-5:2020(E) for digital certificates")
            };
    }
}
