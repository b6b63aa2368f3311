/*
 * Produces and checks device authentication in one of two forms. The first is a COSE_Sign1
 * signature made with the device key. The second is a COSE_Mac0 HMAC-SHA256 tag under a key
 * derived by ECDH between the device and reader keys, then HKDF salted with the session transcript
 * hash. Both forms cover the encoded DeviceAuthentication, but the payload is detached, so a
 * verifier must rebuild that structure itself and hand it to Verify. Each Calculate method fills
 * one of DeviceSignature and DeviceMac and clears the other.
 */
using System;
using System.Linq;
using Common.Cbor;
using Common.Cbor.Deserialization;
using Common.Cbor.ModelConfiguration;
using Common.Cbor.Serialization;
using Common.Iso18013.COSE;
using Common.Iso18013.Crypto;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Macs;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities;

namespace Common.Iso18013.OfflineRetrieval.Response
{
    public class DeviceAuth
    {
        [MapKey("deviceSignature", false)] public CoseSign1 DeviceSignature { get; set; }

        [MapKey("deviceMac", false)] public CoseMac0 DeviceMac { get; set; }

        public void CalculateDeviceSignature(DeviceAuthentication deviceAuthentication, ICurveKeys mdlDeviceKey, SignatureAlgorithm signatureAlgorithm, ICborSerializer cborSerializer, bool debugDoubleSign = false)
        {
            var payloadBytes = GetPayload(deviceAuthentication, cborSerializer, debugDoubleSign);

            var protectedHeader = signatureAlgorithm.ToProtectedHeader(cborSerializer);
            DeviceSignature = new CoseSign1
            {
                Protected = protectedHeader
            };
            // Clearing the MAC keeps the object acceptable to Verify, which throws when both forms
            // are set.
            DeviceMac = null;

            // The signature covers the serialized CoseSign1SigStructure holding the protected
            // header and the payload, not the payload alone.
            var signature1Bytes = cborSerializer.Serialize(new CoseSign1SigStructure
            {
                Protected = protectedHeader,
                Payload = payloadBytes
            });
            var signed = ComputeSignatureWithDeviceKey(signature1Bytes, mdlDeviceKey, signatureAlgorithm);

            // The payload is left out of the sent structure, so only the header and signature
            // travel.
            DeviceSignature.Payload = null;
            DeviceSignature.Signature = signed;
        }


        /// <summary>
        /// mdlDeviceKey must hold the private key and readerPublicKey the reader's public key.
        /// Verify runs the agreement the other way round, and both directions yield the same shared
        /// secret.
        /// </summary>
        public void CalculateDeviceMac(DeviceAuthentication deviceAuthentication, ICurveKeys mdlDeviceKey, CoseKeyCommon readerPublicKey, ICborSerializer cborSerializer, bool debugDoubleSign = false)
        {
            var sessionTranscriptHash = GetSessionTranscriptHash(deviceAuthentication.SessionTranscript, cborSerializer);

            byte[] zab;
            using (var readerPublicKeyBc = new BcCurveKeys(readerPublicKey))
            {
                zab = mdlDeviceKey.CalculateAgreementWith(readerPublicKeyBc);
            }

            var eMacKey = GetEMacKey(zab, sessionTranscriptHash);

            var payloadBytes = GetPayload(deviceAuthentication, cborSerializer, debugDoubleSign);

            DeviceSignature = null;
            // The fresh CoseMac0 supplies the protected header the tag is computed over. Verify
            // reuses the received DeviceMac.Protected, so both sides MAC over the header that is
            // actually carried.
            DeviceMac = new CoseMac0();
            var mac0StructureBytes = cborSerializer.Serialize(new CoseMac0Structure
            {
                Protected = DeviceMac.Protected,
                Payload = payloadBytes
            });

            var tag = ComputeTagWithEMacKey(mac0StructureBytes, eMacKey);

            DeviceMac.Payload = null;
            DeviceMac.Tag = tag;
        }

        /// <summary>
        /// By default, the DeviceAuthentication encoding is wrapped in DoubleEncodedCborBytes and
        /// serialized again; with debugDoubleSign set, the plain encoding is used instead. Signer
        /// and verifier must pass the same flag, or the bytes differ and the check fails.
        /// </summary>
        private static byte[] GetPayload(DeviceAuthentication deviceAuthentication, ICborSerializer cborSerializer, bool debugDoubleSign)
        {
            if (!debugDoubleSign)
            {
                return cborSerializer.Serialize(new DoubleEncodedCborBytes(cborSerializer.Serialize(deviceAuthentication)));
            }

            return cborSerializer.Serialize(deviceAuthentication);
        }

        public bool Verify(DeviceAuthentication deviceAuthentication,
            ICurveKeys readerPrivateKey,
            CoseKeyCommon mdlDeviceKey,
            ICborSerializer cborSerializer,
            ICborDeserializer cborDeserializer,
            bool debugDoubleSign = false)
        {
            if (DeviceSignature != null && DeviceMac != null)
            {
                throw new Exception("It is invalid to provide both a signed and MAC'ed device auth");
            }

            var sessionTranscriptHash = GetSessionTranscriptHash(deviceAuthentication.SessionTranscript, cborSerializer);
            var payloadBytes = GetPayload(deviceAuthentication, cborSerializer, debugDoubleSign);
            if (DeviceSignature != null)
            {
                using (var mdlDeviceKeyBc = new BcCurveKeys(mdlDeviceKey))
                {
                    // The algorithm is read from the received protected header and then encoded
                    // again, so the signature checks out only if that encoding matches the
                    // signer's header bytes.
                    var signatureAlgorithm = DeviceSignature.Protected.FromProtectedHeader(cborDeserializer);
                    var signature1Bytes = cborSerializer.Serialize(new CoseSign1SigStructure
                    {
                        Protected = signatureAlgorithm.ToProtectedHeader(cborSerializer),
                        Payload = payloadBytes
                    });
                    if (VerifySignatureWithDeviceKey(signature1Bytes, DeviceSignature.Signature, mdlDeviceKeyBc, signatureAlgorithm))
                    {
                        return true;
                    }
                }

                return false;
            }

            if (DeviceMac != null)
            {
                byte[] zabDevice;
                using (var mdlDeviceKeyBc = new BcCurveKeys(mdlDeviceKey))
                {
                    zabDevice = readerPrivateKey.CalculateAgreementWith(mdlDeviceKeyBc);
                }

                var eMacKey = GetEMacKey(zabDevice, sessionTranscriptHash);
                var mac0StructureBytes = cborSerializer.Serialize(new CoseMac0Structure
                {
                    Protected = DeviceMac.Protected,
                    Payload = payloadBytes
                });
                var tag = ComputeTagWithEMacKey(mac0StructureBytes, eMacKey);
                // The tags are compared in constant time, so the time taken does not depend on how
                // many leading bytes match.
                return Arrays.ConstantTimeAreEqual(tag, DeviceMac.Tag);
            }

            // A DeviceAuth carrying neither form is treated as an error, not as a failed check.
            throw new Exception("neither signature nor mac was specified");
        }

        private static byte[] GetSessionTranscriptHash(SessionTranscript sessionTranscript, ICborSerializer cborSerializer)
        {
            var sessionTranscriptBytes = cborSerializer.Serialize(new DoubleEncodedCborBytes(cborSerializer.Serialize(sessionTranscript)));
            var digest = DigestUtilities.GetDigest("SHA-256");
            var result = new byte[digest.GetByteLength()];
            digest.BlockUpdate(sessionTranscriptBytes, 0, sessionTranscriptBytes.Length);
            digest.DoFinal(result, 0);
            digest.Reset();
            return result;
        }

        /// <summary>
        /// HKDF with the transcript hash as salt and "EMacKey" as info gives a 32-byte HMAC key.
        /// </summary>
        private static byte[] GetEMacKey(byte[] zab, byte[] sessionTranscriptHash)
        {
            return CryptoHelpers.ComputeHkdf(zab, sessionTranscriptHash, System.Text.Encoding.UTF8.GetBytes("EMacKey"), 32);
        }

        private byte[] ComputeTagWithEMacKey(byte[] message, byte[] eMacKey)
        {
            var hmac = new HMac(DigestUtilities.GetDigest("SHA-256"));
            hmac.Init(new KeyParameter(eMacKey));
            hmac.BlockUpdate(message, 0, message.Length);
            var output = new byte[hmac.GetMacSize()];
            hmac.DoFinal(output, 0);
            return output;
        }

        private byte[] ComputeSignatureWithDeviceKey(byte[] message, ICurveKeys mdlDeviceKey, SignatureAlgorithm signatureAlgorithm)
        {
            // Throws unless the key's curve lists the requested algorithm, which also covers a
            // curve that lists none.
            if (mdlDeviceKey.Curve.SignatureAlgorithms.All(x => x != signatureAlgorithm) ||
                !mdlDeviceKey.Curve.SignatureAlgorithms.Any())
            {
                throw new Exception(mdlDeviceKey.Curve + " does not support " + signatureAlgorithm);
            }

            return mdlDeviceKey.SignData(message, signatureAlgorithm);
        }

        private bool VerifySignatureWithDeviceKey(byte[] message, byte[] signature, ICurveKeys mdlDeviceKey, SignatureAlgorithm signatureAlgorithm)
        {
            if (mdlDeviceKey.Curve.SignatureAlgorithms.All(x => x != signatureAlgorithm) ||
                !mdlDeviceKey.Curve.SignatureAlgorithms.Any())
            {
                throw new Exception(mdlDeviceKey.Curve + " does not support " + signatureAlgorithm);
            }

            return mdlDeviceKey.VerifyData(message, signature, signatureAlgorithm);
        }
    }

    /// <summary>
    /// DeviceAuth is encoded as a CBOR map with no extra property configuration.
    /// </summary>
    public class DeviceAuthCborConfig : IEntityCborConfiguration<DeviceAuth>
    {
        public void Configure(EntityConfigurationBuilder<DeviceAuth> builder)
        {
        }

        public CborCompositionType CompositionType => CborCompositionType.Map;
    }
}
