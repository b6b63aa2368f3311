/*
 * An empty model with no properties, set up for CBOR map composition with nothing configured.
 */
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.OfflineRetrieval.Response
{
    public class DeviceNameSpaces
    {
    }

    public class DeviceNameSpacesCborConfig : IEntityCborConfiguration<DeviceNameSpaces>
    {
        public void Configure(EntityConfigurationBuilder<DeviceNameSpaces> builder)
        {
        }

        public CborCompositionType CompositionType => CborCompositionType.Map;
    }
}
