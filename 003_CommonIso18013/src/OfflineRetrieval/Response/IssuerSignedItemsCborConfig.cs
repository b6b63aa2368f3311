/*
 * Encodes IssuerSignedItems as a CBOR array, with SignedItems at order 0, inline and
 * double-encoded.
 */
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.OfflineRetrieval.Response;

public class IssuerSignedItemsCborConfig : IEntityCborConfiguration<IssuerSignedItems>
{
    public void Configure(EntityConfigurationBuilder<IssuerSignedItems> builder)
    {
        // The callback appends each byte array it receives to the entity's SignedItemBytes list.
        builder.Property(x => x.SignedItems).HasOrder(0).IsInlineArray().DoubleEncoded((b, x) => { x.SignedItemBytes.Add(b); });
    }

    public CborCompositionType CompositionType => CborCompositionType.Array;
}
