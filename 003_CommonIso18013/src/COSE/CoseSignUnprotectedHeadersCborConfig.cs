/*
 * Maps CoseSignUnprotectedHeaders to a CBOR map whose one configured entry places X5Chain under
 * the unsigned integer key 33.
 */
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.COSE;

public sealed class CoseSignUnprotectedHeadersCborConfig : IEntityCborConfiguration<CoseSignUnprotectedHeaders>
{
    public void Configure(EntityConfigurationBuilder<CoseSignUnprotectedHeaders> builder)
    {
        builder.Property(x => x.X5Chain).HasUnsignedKey(33);
    }

    public CborCompositionType CompositionType => CborCompositionType.Map;
}
