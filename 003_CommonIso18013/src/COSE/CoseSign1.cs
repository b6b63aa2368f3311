/*
 * Holds a COSE_Sign1 message and signs or verifies it over a CBOR-serialized CoseSign1SigStructure
 * built from the protected header bytes and the payload. Signing writes the algorithm header into
 * Protected before building that structure, and verification reads the algorithm back from those
 * same bytes. Protected must therefore stay byte-identical between signing and verifying, or the
 * rebuilt structure no longer matches the signature.
 */
using System.Collections.Generic;
using Common.Cbor.Deserialization;
using Common.Cbor.Serialization;
using Common.Iso18013.Certificates;
using Common.Iso18013.Crypto;

namespace Common.Iso18013.COSE
{
    /// <summary>
    /// Cose Sign1 object as defined in RFC8152
    /// </summary>
    /// <see href="https://tools.ietf.org/html/rfc8152"/>
    public sealed class CoseSign1
    {
        /// <summary>
        /// Serialized protected headers (map with protected attributes)
        /// </summary>
        public byte[] Protected { get; set; } = new byte[0];
        
        /// <summary>
        /// Map with unprotected headers
        /// </summary>
        public Dictionary<uint, byte[]> Unprotected { get; set; } = new Dictionary<uint, byte[]>();
        
        /// <summary>
        /// Payload
        /// </summary>
        public byte[] Payload { get; set; }
        
        /// <summary>
        /// Signature
        /// </summary>
        public byte[] Signature { get; set; }

        /// <summary>
        /// Signs the <see cref="CoseSign1"/> message using a <see cref="ICertificateHelper"/>
        /// </summary>
        public CoseSign1 Sign(ICertificateHelper certificateHelper, ICborSerializer cborSerializer)
        {
            // Overwrites this instance's Protected as a side effect; it must be set before the
            // next line because the signed structure embeds it.
            Protected = certificateHelper.SignatureAlgorithm.ToProtectedHeader(cborSerializer);
            var data = cborSerializer.Serialize(new CoseSign1SigStructure { Protected = Protected, Payload = Payload });
            var signature = certificateHelper.SignData(data);
            // The returned message shares this instance's Unprotected dictionary and Payload array
            // rather than copies of them.
            return new CoseSign1 {Protected = Protected, Unprotected = Unprotected, Payload = Payload, Signature = signature};
        }
        
        /// <inheritdoc cref="Sign(Common.Iso18013.Certificates.ICertificateHelper,Common.Cbor.Serialization.ICborSerializer)"/>
        public CoseSign1 Sign(ICurveKeys curveKey, SignatureAlgorithm signatureAlgorithm, ICborSerializer cborSerializer)
        {
            Protected = signatureAlgorithm.ToProtectedHeader(cborSerializer);
            var data = cborSerializer.Serialize(new CoseSign1SigStructure { Protected = Protected, Payload = Payload });
            // Same flow as the certificate overload, but the algorithm comes from the caller
            // instead of from the certificate helper.
            var signature = curveKey.SignData(data, signatureAlgorithm)!;
            return new CoseSign1 {Protected = Protected, Unprotected = Unprotected, Payload = Payload, Signature = signature};
        }

        /// <summary>
        /// Verifies a <see cref="CoseSign1"/>
        /// </summary>
        public bool Verify(ICurveKeys curveKey, ICborDeserializer deserializer, ICborSerializer cborSerializer)
        {
            // Reads key 1 of the protected map as the algorithm; if key 1 is missing, the
            // dictionary lookup throws before any signature check.
            var signatureAlgorithm = Protected.FromProtectedHeader(deserializer);
            var data = cborSerializer.Serialize(new CoseSign1SigStructure { Protected = Protected, Payload = Payload });
            return curveKey.VerifyData(data: data, signature: Signature, signatureAlgorithm);
        }
    }
}
