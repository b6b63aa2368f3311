/*
 * Declares the CBOR mapping for device-engagement retrieval data: each configuration class tells
 * the Common.Cbor model builder whether its entity is written as an ordered array or as a keyed
 * map, and which position or key each property takes. DeviceRetrievalMethod uses its Type value to
 * choose which RetrievalOption subclass fills its third element. Security is decoded as an array
 * in which the device key is double-encoded. Its raw bytes are kept so that ComputeIdent can
 * derive a 16-byte identifier from them with HKDF.
 */
using Common.Cbor.ModelConfiguration;
using System;

namespace Common.Iso18013.Engagement
{
    /// <summary>
    /// DeviceRetrievalMethod is written as an array ordered Type, Version, RetrievalOptions, so the
    /// position numbers below must stay 0, 1 and 2.
    /// </summary>
    public class DeviceRetrievalMethodCborConfig : IEntityCborConfiguration<DeviceRetrievalMethod>
    {
        public CborCompositionType CompositionType => CborCompositionType.Array;
        public void Configure(EntityConfigurationBuilder<DeviceRetrievalMethod> builder)
        {
            // Type selects the concrete class for RetrievalOptions: for example, Type 2 maps to
            // BleOptions, while Type 1 maps to NfcOptions and Type 3 to WifiOptions.
            builder.Property(x => x.Type).HasOrder(0).Discriminates(x => x.RetrievalOptions)
                .Use<NfcOptions>(x => x == 1)
                .Use<BleOptions>(x => x == 2)
                .Use<WifiOptions>(x => x == 3);
            builder.Property(x => x.Version).HasOrder(1);
            builder.Property(x => x.RetrievalOptions).HasOrder(2);
        }
    }

    public class NfcOptions : RetrievalOption
    {
        public uint MaxCommandLength { get; set; }
        public uint MaxResponseLength { get; set; }
    }

    public class NfcOptionsCborConfig : IEntityCborConfiguration<NfcOptions>
    {
        public CborCompositionType CompositionType => CborCompositionType.Map;
        public void Configure(EntityConfigurationBuilder<NfcOptions> builder)
        {
            // Both NFC entries are marked not required, so an encoded map may leave out key 0, key
            // 1 or both.
            builder.Property(x => x.MaxCommandLength).IsRequired(false).HasUnsignedKey(0);
            builder.Property(x => x.MaxResponseLength).IsRequired(false).HasUnsignedKey(1);
        }
    }

    public class OidcOptions
    {
        public uint Version { get; set; }
        public string Url { get; set; }
        public string Token { get; set; }
    }

    public class OidcOptionsCborConfig : IEntityCborConfiguration<OidcOptions>
    {
        public CborCompositionType CompositionType => CborCompositionType.Array;
        public void Configure(EntityConfigurationBuilder<OidcOptions> builder)
        {
            builder.Property(x => x.Version).HasOrder(0);
            builder.Property(x => x.Url).HasOrder(1);
            builder.Property(x => x.Token).HasOrder(2);
        }
    }

    /// <summary>
    /// Gives the discriminated RetrievalOptions property one shared type for the NFC, BLE and Wi-Fi
    /// option classes.
    /// </summary>
    public abstract class RetrievalOption
    {
    }
    
    public class Security
    {
        public UInt32 SuiteIdentifier { get; set; }
        public COSE.CoseKeyCommon DeviceKey { get; set; }
        public Byte[] DeviceKeyBytes { get; set; }

        /// <summary>
        /// Serializes the device key as double-encoded CBOR and derives 16 bytes from it with HKDF,
        /// using the UTF-8 bytes of "BLEIdent".
        /// </summary>
        public Byte[] ComputeIdent(Cbor.Serialization.ICborSerializer serializer)
        {
            // Bytes captured during decoding are preferred, so the identifier is computed over the
            // key as received rather than over a re-serialization of DeviceKey.
            var buffer = DeviceKeyBytes != null ? 
               serializer.Serialize(new Cbor.DoubleEncodedCborBytes(DeviceKeyBytes)) : 
               serializer.Serialize(new Cbor.DoubleEncodedCborBytes(
                   serializer.Serialize(DeviceKey)));
            // Passes the serialized buffer, an empty byte array and the UTF-8 info string to
            // ComputeHkdf, and asks for a 16-byte output.
            var ident = OfflineRetrieval.CryptoHelpers.ComputeHkdf(
                buffer, new byte[] { }, 
                System.Text.Encoding.UTF8.GetBytes("BLEIdent"), 16);
            return ident;
        }
    }

    public class SecurityCborConfig : IEntityCborConfiguration<Security>
    {
        public CborCompositionType CompositionType => CborCompositionType.Array;
        public void Configure(EntityConfigurationBuilder<Security> builder)
        {
            builder.Property(x => x.SuiteIdentifier).HasOrder(0);
            // Besides mapping DeviceKey, the DoubleEncoded callback stores the key's encoded bytes
            // in DeviceKeyBytes, which ComputeIdent then reads.
            builder.Property(x => x.DeviceKey).HasOrder(1).DoubleEncoded((b, a) => a.DeviceKeyBytes = b);
        }
    }

    public class ServerRetrievalMethods
    {
        public WebApiOptions WebApi { get; set; }
        public OidcOptions Oidc { get; set; }
    }
    public class ServerRetrievalMethodsCborConfig : IEntityCborConfiguration<ServerRetrievalMethods>
    {
        public CborCompositionType CompositionType => CborCompositionType.Map;
        public void Configure(EntityConfigurationBuilder<ServerRetrievalMethods> builder)
        {
            // Server methods are encoded in a map keyed by the text strings "oidc" and "webApi",
            // not by unsigned integers.
            builder.Property(x => x.Oidc).HasStringKey("oidc");
            builder.Property(x => x.WebApi).HasStringKey("webApi");
        }
    }

    public class WebApiOptions
    {
        public uint Version { get; set; }
        public string Url { get; set; }
        public string Token { get; set; }
    }

    public class WebApiOptionsCborConfig : IEntityCborConfiguration<WebApiOptions>
    {
        public CborCompositionType CompositionType => CborCompositionType.Array;
        public void Configure(EntityConfigurationBuilder<WebApiOptions> builder)
        {
            builder.Property(x => x.Version).HasOrder(0);
            builder.Property(x => x.Url).HasOrder(1);
            builder.Property(x => x.Token).HasOrder(2);
        }
    }

    public class WifiOptions : RetrievalOption
    {
        public string PasswordInfo { get; set; }
        public UInt32 ChannelOperationClass { get; set; }
        public UInt32 ChannelNumber { get; set; }
        public string BandInfoSupportedBands { get; set; }
    }

    public class WifiOptionsCborConfig : IEntityCborConfiguration<WifiOptions>
    {
        public CborCompositionType CompositionType => CborCompositionType.Map;
        public void Configure(EntityConfigurationBuilder<WifiOptions> builder)
        {
            // Unlike NfcOptions, none of these four Wi-Fi keys is marked IsRequired(false).
            builder.Property(x => x.PasswordInfo).HasUnsignedKey(0);
            builder.Property(x => x.ChannelOperationClass).HasUnsignedKey(1);
            builder.Property(x => x.ChannelNumber).HasUnsignedKey(2);
            builder.Property(x => x.BandInfoSupportedBands).HasUnsignedKey(3);
        }
    }
}
