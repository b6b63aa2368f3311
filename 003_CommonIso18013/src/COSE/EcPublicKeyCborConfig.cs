/*
 * Encodes EcPublicKey as a sorted CBOR map: the shared key fields come from
 * CoseKeyCommonCborConfig, then curve, x and y under labels -1, -2 and -3.
 */
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.COSE {
    public class EcPublicKeyCborConfig : IEntityCborConfiguration<EcPublicKey> {
        public void Configure(EntityConfigurationBuilder<EcPublicKey> builder) {
            CoseKeyCommonCborConfig.AddDefault(builder);

            // These negative labels belong to this key type, while AddDefault supplies the common
            // labels.
            builder.Property(x => x.CurveIdentifier)
                .HasSignedKey(-1);

            builder.Property(x => x.XCoord)
                .HasSignedKey(-2);

            builder.Property(x => x.YCoord)
                .HasSignedKey(-3);
        }

        public CborCompositionType CompositionType => CborCompositionType.SortedMap;
    }
}
