/*
 * Session message holding a byte payload under the map key "data" and an optional unsigned status
 * under "status", encoded as a CBOR map. Status is nullable, so a message may carry no status
 * value.
 */
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.OfflineRetrieval
{
    public class SessionData
    {
        [MapKey("data", false)] public byte[] Data { get; set; }
        [MapKey("status", false)] public uint? Status { get; set; }
    }

    public class SessionDataCborConfig : IEntityCborConfiguration<SessionData>
    {
        public void Configure(EntityConfigurationBuilder<SessionData> builder)
        {
        }

        public CborCompositionType CompositionType => CborCompositionType.Map;
    }
}
