/*
 * Holds a device engagement: the version, the security data, a list of device retrieval methods
 * and the server retrieval methods. Its CBOR configuration writes them as a map under unsigned
 * keys 0 to 3.
 */
using System.Collections.Generic;
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.Engagement
{
    public class DeviceEngagement
    {
        public string Version { get; set; }
        public Security Security { get; set; }
        public List<DeviceRetrievalMethod> DeviceRetrievalMethods { get; set; }
        public ServerRetrievalMethods ServerRetrievalMethods { get; set; }
    }

    public class DeviceEngagementCborConfig : IEntityCborConfiguration<DeviceEngagement>
    {
        public CborCompositionType CompositionType => CborCompositionType.Map;

        public void Configure(EntityConfigurationBuilder<DeviceEngagement> builder)
        {
            AddDefault(builder);
        }

        /// <summary>
        /// Generic over any subtype of DeviceEngagement, so a derived engagement's own
        /// configuration can call this to reuse keys 0 to 3 and then add its own properties.
        /// </summary>
        public static void AddDefault<T>(EntityConfigurationBuilder<T> builder) where T : DeviceEngagement
        {
            builder.Property(x => x.Version).HasUnsignedKey(0);
            builder.Property(x => x.Security).HasUnsignedKey(1);
            builder.Property(x => x.DeviceRetrievalMethods).HasUnsignedKey(2);
            builder.Property(x => x.ServerRetrievalMethods).HasUnsignedKey(3);
        }
    }
}
