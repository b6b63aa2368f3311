/*
 * Contract for turning a value of any type into bytes.
 */
namespace Common.Cbor.Serialization
{
    public interface ICborSerializer
    {
        byte[] Serialize<T>(T target);
    }
}
