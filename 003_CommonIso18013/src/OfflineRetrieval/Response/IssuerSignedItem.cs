/*
 * Models one issuer-signed data element as CBOR map entries: digest ID, random bytes, element
 * identifier, and a value typed only as object.
 */
using System.Numerics;
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.OfflineRetrieval.Response;

public class IssuerSignedItem
{
    [MapKey("digestID", true)]
    public uint DigestId { get; set; }

    [MapKey("random", true)]
    public byte[] Random { get; set; }
    
    [MapKey("elementIdentifier", true)]
    public string ElementIdentifier { get; set; }

    [MapKey("elementValue", false)]
    public object ElementValue { get; set; }
}
