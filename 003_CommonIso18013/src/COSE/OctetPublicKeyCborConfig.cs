/*
 * Encodes OctetPublicKey like the EC key mapping, but with only curve (-1) and x coordinate (-2),
 * since this key has no y value.
 */
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.COSE {
    public class OctetPublicKeyCborConfig : IEntityCborConfiguration<OctetPublicKey> {
        public void Configure(EntityConfigurationBuilder<OctetPublicKey> builder) {
            CoseKeyCommonCborConfig.AddDefault(builder);

            builder.Property(x => x.CurveIdentifier)
                .HasSignedKey(-1);

            builder.Property(x => x.XCoord)
                .HasSignedKey(-2);
        }

        public CborCompositionType CompositionType => CborCompositionType.SortedMap;
    }
}
