/*
 * Contract for decoding a CBOR byte array into the requested type.
 */
namespace Common.Cbor.Deserialization
{
    public interface ICborDeserializer
    {
        T Deserialize<T>(byte[] data);
    }
}
