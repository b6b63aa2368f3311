/*
 * Describes the session transcript that both reader authentication and device authentication are
 * built over, encoded as a three-element CBOR array.
 */
using Common.Cbor;
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.OfflineRetrieval.Response
{
    public class SessionTranscript
    {
        /// <summary>
        /// DeviceEngagementBytes or null
        /// </summary>
        public DoubleEncodedCborBytes DeviceEngagementBytes { get; set; }
        public DoubleEncodedCborBytes EReaderKeyBytes { get; set; }
        public NfcHandover NfcHandover { get; set; }
    }

    public class SessionTranscriptCborConfig : IEntityCborConfiguration<SessionTranscript>
    {
        public void Configure(EntityConfigurationBuilder<SessionTranscript> builder)
        {
            // Array order is engagement bytes, reader key bytes, then handover; the first two may
            // be null, while NfcHandover is marked required.
            builder.Property(x => x.DeviceEngagementBytes).IsRequired(false).HasOrder(0);
            builder.Property(x => x.EReaderKeyBytes).IsRequired(false).HasOrder(1);
            builder.Property(x => x.NfcHandover).IsRequired(true).HasOrder(2);
        }

        public CborCompositionType CompositionType
        {
            get => CborCompositionType.List;
        }
    }
}
