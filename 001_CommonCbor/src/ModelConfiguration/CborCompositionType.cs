/*
 * Names how an entity's members are laid out in CBOR.
 */
namespace Common.Cbor.ModelConfiguration
{
    public enum CborCompositionType
    {
        Array,
        Map,
        List,
        FlatMap,
        SortedMap,
        Dictionary
    }
}
