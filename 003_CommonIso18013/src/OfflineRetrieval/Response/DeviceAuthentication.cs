using Common.Cbor;
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.OfflineRetrieval.Response
{
    /// <summary>
    /// Serialized as a four-element array. Any change to these values or to their order changes the
    /// bytes that are signed or MACed, and verification with the peer then fails.
    /// </summary>
    public class DeviceAuthentication
    {
        public string Purpose { get; set; } = "DeviceAuthentication";
        public SessionTranscript SessionTranscript { get; set; }
        public string DocType { get; set; } = "org.iso.18013.5.1.mDL";

        // ISO/IEC 18013-5 is saying we need a zero length map. We aren't using any device signed name spaces. Hardcoding this value to map-0.
        // Rather than being excessivly fancy (which would require a dedicated model that would involve a dedicated CBOR config, which would require even more logic), it is simpler and faster to just hard code this.
        // Documented the actual intent with the property name.
        public DoubleEncodedCborBytes DeviceSignedNameSpacesBytes { get; set; } = (DoubleEncodedCborBytes)new byte[] { 0xA0 };
    }

    /// <summary>
    /// HasOrder fixes array positions 0 to 3. Signer and verifier must agree on them.
    /// </summary>
    public class DeviceAuthenticationCborConfig : IEntityCborConfiguration<DeviceAuthentication>
    {
        public void Configure(EntityConfigurationBuilder<DeviceAuthentication> builder)
        {
            builder.Property(x => x.Purpose).HasOrder(0).IsRequired(false);
            builder.Property(x => x.SessionTranscript).HasOrder(1).IsRequired(false);
            builder.Property(x => x.DocType).HasOrder(2).IsRequired(false);
            builder.Property(x => x.DeviceSignedNameSpacesBytes).HasOrder(3).IsRequired(false);
        }

        public CborCompositionType CompositionType => CborCompositionType.List;
    }
}
