/*
 * Common shape of one issuer-signed element, shared by the ISO and AAMVA item types.
 */
namespace Common.Iso18013.OfflineRetrieval.Response;

public interface IIssuerSignedItem
{
    uint DigestId { get; set; }
    byte[] Random { get; set; }
    string ElementIdentifier { get; set; }
    object ElementValue { get; set; }
}
