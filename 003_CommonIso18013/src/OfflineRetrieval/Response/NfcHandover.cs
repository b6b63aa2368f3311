/*
 * Holds the two NFC handover messages as raw bytes and encodes them as a two-element CBOR array,
 * with select first and request second, as fixed by HasOrder.
 */
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.OfflineRetrieval.Response
{
    public class NfcHandover
    {
        public byte[] HandoverSelect { get; set; }
        public byte[] HandoverRequest { get; set; }
    }

    public class NfcHandoverCborConfig : IEntityCborConfiguration<NfcHandover>
    {
        public void Configure(EntityConfigurationBuilder<NfcHandover> builder)
        {
            builder.Property(x => x.HandoverSelect).HasOrder(0);
            builder.Property(x => x.HandoverRequest).HasOrder(1);
        }

        public CborCompositionType CompositionType
        {
            get { return CborCompositionType.List; }
        }
    }
}
