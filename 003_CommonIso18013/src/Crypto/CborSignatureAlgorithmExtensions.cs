/*
 * Converts a SignatureAlgorithm to and from a protected header, encoded as a CBOR map from
 * unsigned key 1 to the algorithm's integer value.
 */
using System.Collections.Generic;
using Common.Cbor.Deserialization;
using Common.Cbor.Serialization;

namespace Common.Iso18013.Crypto;

public static class CborSignatureAlgorithmExtensions
{
    public static byte[] ToProtectedHeader(
        this SignatureAlgorithm algorithm,
        ICborSerializer serializer)
    {
        return serializer.Serialize(new Dictionary<uint, int>
        {
            { 1, (int)algorithm }
        });
    }
    
    public static SignatureAlgorithm FromProtectedHeader(
        this byte[] @protected,
        ICborDeserializer deserializer)
    {
        var header = deserializer.Deserialize<Dictionary<uint, int>>(@protected);

        // A header without key 1 makes the dictionary indexer throw KeyNotFoundException, and any
        // other keys in the header are ignored.
        return (SignatureAlgorithm)header[1];
    }
}
