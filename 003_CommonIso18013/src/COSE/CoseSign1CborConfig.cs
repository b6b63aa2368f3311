/*
 * Maps CoseSign1 to a four-element CBOR array in COSE_Sign1 order: protected header, unprotected
 * header, payload, signature.
 */
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.COSE {
    public sealed class CoseSign1CborConfig : IEntityCborConfiguration<CoseSign1> {
        public void Configure(EntityConfigurationBuilder<CoseSign1> builder) {
            builder.Property(x => x.Protected)
                .HasOrder(0);

            builder.Property(x => x.Unprotected)
               .HasOrder(1);

            builder.Property(x => x.Payload)
               .HasOrder(2);

            builder.Property(x => x.Signature)
               .HasOrder(3);
        }

        /// <summary>
        /// With array composition, HasOrder gives each element's position, so changing an order
        /// value changes the encoded layout.
        /// </summary>
        public CborCompositionType CompositionType => CborCompositionType.Array;
    }
}
