/*
 * Models the Bluetooth Low Energy retrieval options and maps them to a CBOR map with small
 * unsigned integer keys. The two mode flags take keys 0 and 1, the two service UUIDs take 10 and
 * 11, and the peripheral device address takes 20. Each UUID follows the role its flag describes.
 */
using System;
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.Engagement
{
    public class BleOptions : RetrievalOption
    {
        public bool SupportsPeripheralServerMode { get; set; }
        public byte[] PeripheralServerUuid { get; set; }
        public byte[] PeripheralServerDeviceAddress { get; set; }

        public bool SupportsCentralClientMode { get; set; }
        public byte[] CentralClientUuid { get; set; }
    }

    public class BleOptionsCborConfig : IEntityCborConfiguration<BleOptions>
    {
        public CborCompositionType CompositionType => CborCompositionType.Map;

        public void Configure(EntityConfigurationBuilder<BleOptions> builder)
        {
            // Only the two mode flags are marked as not required, so a map that leaves out either
            // flag can still be read.
            builder
                .Property(x => x.SupportsPeripheralServerMode)
                .IsRequired(false)
                .HasUnsignedKey(0);
            builder
                .Property(x => x.SupportsCentralClientMode)
                .IsRequired(false)
                .HasUnsignedKey(1);
            // The UUID keys start at 10 and the address key is 20, leaving a numeric gap after the
            // flag keys; readers must use these exact numbers.
            builder
                .Property(x => x.PeripheralServerUuid)
                .HasUnsignedKey(10);
            builder
                .Property(x => x.CentralClientUuid)
                .HasUnsignedKey(11);
            builder
                .Property(x => x.PeripheralServerDeviceAddress)
                .HasUnsignedKey(20);
        }
    }
}
