/*
 * Maps COSE types onto CBOR through fluent builder configurations: MAC0 messages and their MAC
 * structures become positional lists ordered by HasOrder, and keys become maps with unsigned
 * integer keys whose entry 1 picks the concrete key class.
 */
using System.Collections.Generic;
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.COSE
{
    public sealed class CoseMac0CborConfig : IEntityCborConfiguration<CoseMac0>
    {

        public void Configure(EntityConfigurationBuilder<CoseMac0> builder)
        {
            // Payload is the only property here without IsRequired(false), so the other three
            // positions may be absent.
            builder.Property(x => x.Protected).IsRequired(false).HasOrder(0);
            builder.Property(x => x.Unprotected).IsRequired(false).HasOrder(1);
            builder.Property(x => x.Payload).HasOrder(2);
            builder.Property(x => x.Tag).IsRequired(false).HasOrder(3);
        }

        public CborCompositionType CompositionType => CborCompositionType.List;


    }

    public class CoseKeyCommonCborConfig : IAbstractEntityCborConfiguration<CoseKeyCommon>
    {
        public CborCompositionType CompositionType => CborCompositionType.Dictionary;

        public void ConfigureDiscriminator(EntityConfigurationBuilder<CoseKeyCommon> builder)
        {
            // Each predicate reads the key-1 value as a nullable ulong, so 2 builds an EcPublicKey
            // with KeyType 2, while any non-ulong value matches neither.
            builder.Property(x => x.KeyType).HasUnsignedKey(1).IsAbstractConstructor()
                .Use<OctetPublicKey>(x => (x as ulong?) == 1, _ => new OctetPublicKey() { KeyType = 1 })
                .Use<EcPublicKey>(x => (x as ulong?) == 2, _ => new EcPublicKey() { KeyType = 2 });
        }
        /// <summary>
        /// Lets configurations of derived key types map KeyType to key 1 too.
        /// </summary>
        public static void AddDefault<T>(EntityConfigurationBuilder<T> builder) where T : CoseKeyCommon
        {
            builder.Property(x => x.KeyType).HasUnsignedKey(1);
        }
    }

    public class CoseMac0StructureCborConfig : IEntityCborConfiguration<CoseMac0Structure>
    {
        public void Configure(EntityConfigurationBuilder<CoseMac0Structure> builder)
        {
            // HasOrder fixes list positions, so Context is first and Payload is fourth.
            builder.Property(x => x.Context).HasOrder(0);
            builder.Property(x => x.Protected).HasOrder(1);
            builder.Property(x => x.ExternalAad).HasOrder(2);
            builder.Property(x => x.Payload).HasOrder(3);
        }

        public CborCompositionType CompositionType => CborCompositionType.List;

    }

}
