/*
 * Signs and verifies COSE_Sign1 structures. Sign writes the algorithm into the protected header,
 * serializes a CoseSign1SigStructure built from that header and the payload, and signs those
 * bytes. Verify reads the algorithm back from the protected header and checks the signature over
 * the same serialized structure, so both sides must serialize it identically.
 */
using Common.Cbor.Deserialization;
using Common.Cbor.Serialization;
using Common.Iso18013.COSE;

namespace Common.Iso18013.Crypto;

public static class CoseSign1Extensions
{ 
    public static CoseSign1 Sign(
        this CoseSign1 target,
        ICurveKeys curveKey,
        SignatureAlgorithm signatureAlgorithm,
        ICborSerializer cborSerializer)
    {
        // This assigns to the caller's object as well, so the target keeps the new protected
        // header even though a new CoseSign1 is returned.
        target.Protected = signatureAlgorithm.ToProtectedHeader(cborSerializer);
        
        var data = cborSerializer.Serialize(new CoseSign1SigStructure
        {
            Protected = target.Protected,
            Payload = target.Payload
        });
        
        // Only the protected header and payload are covered, and Unprotected is copied into the
        // result without being signed.
        var signature = curveKey.SignData(data, signatureAlgorithm);
        
        return new CoseSign1
        {
            Protected = target.Protected,
            Unprotected = target.Unprotected,
            Payload = target.Payload,
            Signature = signature
        };
    }
    
    public static bool Verify(
        this CoseSign1 target,
        ICurveKeys curveKey,
        ICborDeserializer deserializer,
        ICborSerializer cborSerializer)
    {
        // The algorithm is taken from the signed header itself, not supplied by the caller.
        var signatureAlgorithm = target.Protected.FromProtectedHeader(deserializer);
        
        var data = cborSerializer.Serialize(new CoseSign1SigStructure
        {
            Protected = target.Protected,
            Payload = target.Payload
        });
        
        return curveKey.VerifyData(data, target.Signature, signatureAlgorithm);
    }
}
