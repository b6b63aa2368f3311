/*
 * One issuer-signed element stored as a CBOR map keyed by text names. ElementValue is typed
 * object, and AamvaIssuerSignedItemCborConfig picks its concrete type from ElementIdentifier.
 */
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.OfflineRetrieval.Response;

public class AamvaIssuerSignedItem : IIssuerSignedItem
{
    [MapKey("digestID", true)]
    public uint DigestId { get; set; }

    [MapKey("random", true)]
    public byte[]? Random { get; set; }

    [MapKey("elementIdentifier", true)]
    public string? ElementIdentifier { get; set; }

    [MapKey("elementValue", false)]
    public object? ElementValue { get; set; } //any
}
