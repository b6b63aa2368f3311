/*
 * Wraps an elliptic-curve key held in Azure Key Vault so that signing goes through the vault's
 * cryptography client, while verification is delegated to a BouncyCastle key built from the key's
 * public point. The constructor fetches the JSON web key once per key name and keeps it in a
 * static cache guarded by a lock. From the key's curve name it derives the known curve, the
 * BouncyCastle and COSE public forms, and the single signature algorithm the key allows. Data
 * signing hashes locally and sends only the digest to the vault. Key agreement is switched off and
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Azure.Security.KeyVault.Keys;
using Azure.Security.KeyVault.Keys.Cryptography;
using Org.BouncyCastle.Crypto;
using Common.Iso18013.COSE;

namespace Common.Iso18013.Crypto
{
    public sealed class AzureCurveKey : CurveKeyBase
    {
        public AzureCurveKey(KeyClient client, string keyName)
        {
            JsonWebKey key;
            // The cache is static and shared by every instance, so the lock serialises both the
            // lookup and the insert; once a name has been fetched, its key is reused and never
            // refreshed.
            lock(JwtKeysSync)
            {
                // stash the keys so we don't keep hitting the HSM
                if (JwtKeys.ContainsKey(keyName))
                {
                    key = JwtKeys[keyName];
                }
                else
                {
                    key = client.GetKey(keyName).Value.Key;
                    JwtKeys[keyName] = key;
                }                
            }

            // A cryptography client is created for each instance, even when the key came from the
            // cache.
            cryptoClient = client.GetCryptographyClient(keyName);
            
            // The key's curve name is matched as a string against the known curves. No match leads
            // to the exception below, and SingleOrDefault throws if two curves share the name.
            var curve = KnownCurves.All.SingleOrDefault(x => x.JsonWebKeyName == key.CurveName?.ToString());
            if (curve == null)
            {
                throw new Exception("Could not find the curve " + key.CurveName);
            }
            this.Curve = curve;
            BcPublic = GetECPublicKeyParameters(key.X, key.Y);
            publicCopy = new BcCurveKeys(BcPublic);

            var coseKey = new EcPublicKey
            {
                CurveIdentifier = Curve.CoseIdentifier,
                XCoord = key.X,
                YCoord = key.Y
            };
            CosePublic = coseKey;

            // Kept consistent with CalculateAgreementWith, which always throws.
            KeyAgreementAllowed = false;

            // Exactly one algorithm is allowed, and it is chosen by the curve: a P-384 key, for
            // example, allows only ES384.
            SignatureAlgorithmsAllowed = new List<SignatureAlgorithm>
            {
                FromAzureCurveName(key.CurveName),
            };
        }

        private readonly CryptographyClient cryptoClient;
        private readonly BcCurveKeys publicCopy;

        public override KnownCurve Curve { get; }
        public override AsymmetricKeyParameter BcPublic { get; }
        public override CoseKeyCommon CosePublic { get; }
        public override IReadOnlyCollection<SignatureAlgorithm> SignatureAlgorithmsAllowed { get; }
        public override bool KeyAgreementAllowed { get; }
        
        /// <summary>
        /// The hash is sent unchanged, so the caller must pass a digest that fits the chosen
        /// algorithm.
        /// </summary>
        public override byte[] SignHash(byte[] hash, SignatureAlgorithm signatureAlgorithm) =>
            cryptoClient.Sign(GetAzureSignature(signatureAlgorithm), hash).Signature;

        /// <summary>
        /// Verification uses the public copy and needs no vault call.
        /// </summary>
        public override bool VerifyHash(byte[] hash, byte[] signature, SignatureAlgorithm signatureAlgorithm) =>
            publicCopy.VerifyHash(hash, signature, signatureAlgorithm);

        public override byte[] SignData(byte[] data, SignatureAlgorithm signatureAlgorithm)
        {
            // Hashing happens locally with the base class helper, so only the digest reaches the
            // vault.
            var hash = ComputeHash(data, signatureAlgorithm);
            var signature = SignHash(hash, signatureAlgorithm);
            return signature;
        }

        public override bool VerifyData(byte[] data, byte[] signature, SignatureAlgorithm signatureAlgorithm) =>
            publicCopy.VerifyData(data, signature, signatureAlgorithm);

        public override byte[] CalculateAgreementWith(ICurveKeys otherPartyPublicKey) =>
            throw new NotSupportedException(
                "Key agreement will never occur in azure - that can only occur on device");

        protected override void ReleaseUnmanagedResources()
        {

        }

        /// <summary>
        /// EdDSA throws a plain Exception, and any other unmapped value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private Azure.Security.KeyVault.Keys.Cryptography.SignatureAlgorithm GetAzureSignature(SignatureAlgorithm signatureAlgorithm) =>
            signatureAlgorithm switch
            {
                SignatureAlgorithm.ES256 => Azure.Security.KeyVault.Keys.Cryptography.SignatureAlgorithm.ES256,
                SignatureAlgorithm.ES384 => Azure.Security.KeyVault.Keys.Cryptography.SignatureAlgorithm.ES384,
                SignatureAlgorithm.ES512 => Azure.Security.KeyVault.Keys.Cryptography.SignatureAlgorithm.ES512,
                SignatureAlgorithm.EdDSA => throw new Exception("Azure does not support " + signatureAlgorithm),
                _ => throw new ArgumentOutOfRangeException(nameof(signatureAlgorithm), signatureAlgorithm, null)
            };

        /// <summary>
        /// A null curve name, or any curve other than P-256, P-384 or P-521, throws and fails
        /// construction.
        /// </summary>
        private static SignatureAlgorithm FromAzureCurveName(KeyCurveName? curveName)
        {
            if (curveName == KeyCurveName.P256)
            {
                return SignatureAlgorithm.ES256;
            }

            if (curveName == KeyCurveName.P384)
            {
                return SignatureAlgorithm.ES384;
            }

            if (curveName == KeyCurveName.P521)
            {
                return SignatureAlgorithm.ES512;
            }

            throw new Exception("could not find SignatureAlgorithm called " + curveName);
        }

        /// <summary>
        /// The lock object and the cache are shared process-wide; entries are only ever added,
        /// never removed.
        /// </summary>
        private static readonly object JwtKeysSync = new object();
        private static readonly Dictionary<string, JsonWebKey> JwtKeys = new Dictionary<string, JsonWebKey>();
    }
}
