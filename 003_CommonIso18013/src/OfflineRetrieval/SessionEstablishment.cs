/*
 * Session establishment message encoded as a CBOR map, with the reader's COSE key under
 * "eReaderKey", double-encoded, and a byte payload under "data". The callback handed to
 * DoubleEncoded copies the bytes it receives into ReaderKeyBytes, so the encoded key stays
 * available next to the parsed ReaderKey.
 */
using System.Linq.Expressions;
using Common.Cbor.ModelConfiguration;
using Common.Iso18013.COSE;

namespace Common.Iso18013.OfflineRetrieval
{
    public class SessionEstablishment
    {
        public byte[] ReaderKeyBytes { get; set; }

        public CoseKeyCommon ReaderKey { get; set; }
        public byte[] Payload { get; set; }
    }

    public class SessionEstablishmentCborConfig : IEntityCborConfiguration<SessionEstablishment>
    {
        public void Configure(EntityConfigurationBuilder<SessionEstablishment> builder)
        {
            builder.Property(x => x.ReaderKey)
                .DoubleEncoded((b, a) => { a.ReaderKeyBytes = b; })
                .HasStringKey("eReaderKey");
            builder.Property(x => x.Payload)
                .HasStringKey("data");
        }

        public CborCompositionType CompositionType => CborCompositionType.Map;
    }
}
