/*
 * Wraps a key held in Azure Key Vault so it can be used as a curve key. The public key is fetched
 * once per key name and kept in a static cache that all instances share under a lock. Signing goes
 * to the vault through a CryptographyClient, while verification runs locally on a BcCurveKeys
 * built from the same public point, so verifying needs no service call. SignData hashes locally
 * and sends only the digest to the vault. Key agreement is refused, and only keys whose curve maps
 * to ES256, ES384 or ES512 can be constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Azure.Security.KeyVault.Keys;
using Azure.Security.KeyVault.Keys.Cryptography;
using Common.Iso18013.COSE;

namespace Common.Iso18013.Crypto
{
    public sealed class AzureCurveKey : CurveKeyBase
    {
        /// <summary>
        /// Throws if the vault key's curve name matches no entry in KnownCurves, or matches more
        /// than one. It also throws if the curve is not one of the three that FromAzureCurveName
        /// maps.
        /// </summary>
        public AzureCurveKey(KeyClient client, string keyName)
        {
            JsonWebKey key;
            // JwtKeys is a static Dictionary shared by every instance and is not thread-safe. The
            // lookup and the insert must happen as one step, so two concurrent constructors cannot
            // both write the same entry. The first fetch of a name makes its network call while
            // holding the lock, which blocks other constructors until it returns.
            lock (JwtKeysSync)
            {
                if (JwtKeys.ContainsKey(keyName))
                {
                    key = JwtKeys[keyName];
                }
                else
                {
                    // Only the first instance for a given name calls the service. Every later
                    // instance reuses the cached JsonWebKey for the life of the process.
                    key = client.GetKey(keyName).Value.Key;
                    JwtKeys[keyName] = key;
                }
            }

            // The cryptography client is created per instance and is not cached, unlike the public
            // key.
            this.cryptoClient = client.GetCryptographyClient(keyName);
            // The vault curve name is matched by its string form against each known curve's
            // JsonWebKeyName.
            var curve = KnownCurves.All.SingleOrDefault(x => x.JsonWebKeyName == key.CurveName?.ToString());
            if (curve == null) throw new Exception($"Could not find the curve {key.CurveName}");
            this.Curve = curve;

            // The vault key's X and Y coordinate bytes are reused for both the BouncyCastle public
            // key and the COSE public key.
            this.BcPublic = GetECPublicKeyParameters(key.X, key.Y);
            // This public-only copy does every verification for this class.
            this.publicCopy = new BcCurveKeys(this.BcPublic);
            this.CosePublic = new EcPublicKey
            {
                CurveIdentifier = this.Curve.CoseIdentifier,
                XCoord = key.X,
                YCoord = key.Y,
            };
            this.KeyAgreementAllowed = false; // Thismust be done inside mdoc, but doesn't need doing on device, when we are using device keys
            // Exactly one algorithm is allowed, taken from the curve. For example, a P-384 vault
            // key allows only ES384.
            this.SignatureAlgorithmsAllowed = new List<SignatureAlgorithm> { FromAzureCurveName(key.CurveName) };
        }

        /// <summary>
        /// Guards JwtKeys across all instances and threads.
        /// </summary>
        private static readonly object JwtKeysSync = new object();
        /// <summary>
        /// Keyed by vault key name. Entries are added but never removed here.
        /// </summary>
        private static readonly Dictionary<string, JsonWebKey> JwtKeys = new Dictionary<string, JsonWebKey>();
        private readonly CryptographyClient cryptoClient;
        private readonly BcCurveKeys publicCopy;

        public override KnownCurve Curve { get; }

        public override Org.BouncyCastle.Crypto.AsymmetricKeyParameter BcPublic { get; }

        public override CoseKeyCommon CosePublic { get; }

        public override IReadOnlyCollection<SignatureAlgorithm> SignatureAlgorithmsAllowed { get; }

        public override bool KeyAgreementAllowed { get; }

        /// <summary>
        /// The hash must already be the digest for the chosen algorithm, because the vault signs it
        /// as given. EdDSA or an unknown algorithm throws in GetAzureSignature before any call to
        /// the vault.
        /// </summary>
        public override byte[] SignHash(byte[] hash, SignatureAlgorithm signatureAlgorithm)
        {
            var result = cryptoClient.Sign(GetAzureSignature(signatureAlgorithm), hash);

            return result.Signature;
        }

        /// <summary>
        /// Verification happens locally against the cached public point and needs no vault round
        /// trip.
        /// </summary>
        public override bool VerifyHash(byte[] hash, byte[] signature, SignatureAlgorithm signatureAlgorithm)
        {
            return publicCopy.VerifyHash(hash, signature, signatureAlgorithm);
        }

        /// <summary>
        /// Hashing is done with the base class's ComputeHash, so only the digest, not the data, is
        /// sent to the vault.
        /// </summary>
        public override byte[] SignData(byte[] data, SignatureAlgorithm signatureAlgorithm)
        {
            
            var hash = base.ComputeHash(data, signatureAlgorithm);
            return SignHash(hash, signatureAlgorithm);
        }

        public override bool VerifyData(byte[] data, byte[] signature, SignatureAlgorithm signatureAlgorithm)
        {
            return this.publicCopy.VerifyData(data, signature, signatureAlgorithm);
        }

        /// <summary>
        /// Always throws, which matches KeyAgreementAllowed being false.
        /// </summary>
        public override byte[] CalculateAgreementWith(ICurveKeys otherPartyPublicKey)
        {
            throw new NotSupportedException("Key agreement will never occur in azure - that can only occur on device");
        }
        
        

        /// <summary>
        /// Translates this library's algorithm enum into the Key Vault enum of the same name. EdDSA
        /// gets its own error message; any value not listed falls through to
        /// ArgumentOutOfRangeException.
        /// </summary>
        private Azure.Security.KeyVault.Keys.Cryptography.SignatureAlgorithm GetAzureSignature(SignatureAlgorithm signatureAlgorithm)
        {
            switch (signatureAlgorithm)
            {
                case SignatureAlgorithm.ES256:
                    return Azure.Security.KeyVault.Keys.Cryptography.SignatureAlgorithm.ES256;
                case SignatureAlgorithm.ES384:
                    return Azure.Security.KeyVault.Keys.Cryptography.SignatureAlgorithm.ES384;
                case SignatureAlgorithm.ES512:
                    return Azure.Security.KeyVault.Keys.Cryptography.SignatureAlgorithm.ES512;
                case SignatureAlgorithm.EdDSA:
                    throw new Exception($"Azure does not support {signatureAlgorithm}");
            }

            throw new ArgumentOutOfRangeException(nameof(signatureAlgorithm), signatureAlgorithm, null);
        }

        /// <summary>
        /// This takes a curve name and maps it to its signature
        /// algorithm; any other curve throws.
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

            throw new Exception($"could not find SignatureAlgorithm called {curveName}");
        }
        
        /// <summary>
        /// Nothing is released here.
        /// </summary>
        protected override void ReleaseUnmanagedResources()
        {
            
        }
    }
}
