/*
 * Defines application-specific engagement data: a value and an app version. The CBOR mapper writes
 * it as a map keyed by text strings rather than integers.
 */
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.Engagement
{
    public class ApplicationSpecific
    {
        public string Value { get; set; }
        public string AppVersion { get; set; }
    }

    public class ApplicationSpecificCborConfig : IEntityCborConfiguration<ApplicationSpecific>
    {
        public void Configure(EntityConfigurationBuilder<ApplicationSpecific> builder)
        {
            builder.Property(x => x.Value).HasStringKey("value");
            // The version goes under its own namespaced text key, so it sits apart from the plain
            // "value" key in the same map.
            builder.Property(x => x.AppVersion).HasStringKey("com.garvirex.appversion");
        }

        public CborCompositionType CompositionType => CborCompositionType.Map;
    }
}
