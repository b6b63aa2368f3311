// Stand-in for Dahomey.Cbor (NuGet package, not served here): the kind of the next CBOR data item.
namespace Dahomey.Cbor.Serialization
{
    public enum CborDataItemType
    {
        Boolean,
        Null,
        Undefined,
        Signed,
        Unsigned,
        Single,
        Double,
        Decimal,
        String,
        ByteString,
        Array,
        Map,
        // Callers test for a definite-length array; the reader reports any array as Array.
        DefiniteLengthArray = Array
    }
}
