/*
 * Lays out the to-be-signed structure as a CBOR array of context, protected header, external AAD
 * and payload.
 */
using Common.Cbor;
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.COSE {
    public class CoseSign1SigStructureCborConfig : IEntityCborConfiguration<CoseSign1SigStructure> {
        public void Configure(EntityConfigurationBuilder<CoseSign1SigStructure> builder) {
            builder.Property(x => x.Context)
               .HasOrder(0);

            builder.Property(x => x.Protected)
                .HasOrder(1);

            // ExternalAad sits between header and payload; signer and verifier must produce
            // identical bytes, so reordering breaks signature checks.
            builder.Property(x => x.ExternalAad)
               .HasOrder(2);

            builder.Property(x => x.Payload)
               .HasOrder(3);
        }

        public CborCompositionType CompositionType => CborCompositionType.Array;
    }
}
