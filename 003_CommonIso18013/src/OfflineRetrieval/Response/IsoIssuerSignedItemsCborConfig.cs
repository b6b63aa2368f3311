/*
 * Encodes IsoIssuerSignedItems as a CBOR array with Values inlined from position 0, each item
 * double-encoded, and passes each item's encoded bytes b to the container's SignedItemBytes.
 */
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.OfflineRetrieval.Response;

public class IsoIssuerSignedItemsCborConfig : IEntityCborConfiguration<IsoIssuerSignedItems>
{
    public void Configure(EntityConfigurationBuilder<IsoIssuerSignedItems> builder)
    {
        builder.Property(x => x.Values)
            .HasOrder(0)
            .IsInlineArray()
            .DoubleEncoded((b, x) => x.SignedItemBytes.Add(b));
    }

    public CborCompositionType CompositionType => CborCompositionType.Array;
}
