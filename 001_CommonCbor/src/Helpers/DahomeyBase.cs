/*
 * Keeps the per-type CBOR layout registry: AddConfig, AddAbstractConfig and AddCustomConfig record
 * a configuration for a type and hand a builder to the caller's Configure or
 * ConfigureDiscriminator method, which fills in the member settings. Verify then turns each
 * entity's raw member list into a lookup form: an ordered ArrayElements array for array
 * compositions and a key-indexed MapDictionary for maps, while abstract types index only their
 * discriminating member when it has a key. Both dictionaries are keyed by Type, so registering a
 * type twice keeps only the later configuration. All registration must finish before Verify, which
 * clears each entity's member list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common.Cbor.ModelConfiguration;
using Dahomey.Cbor.Serialization;
using Dahomey.Cbor.Util;

// ReSharper disable once CheckNamespace

namespace Common.Cbor.Helpers
{
    internal abstract class DahomeyBase
    {
        /// <summary>
        /// Custom configurations are stored here and never pass through Verify.
        /// </summary>
        protected readonly Dictionary<Type, CustomCborConfiguration> CustomCborConfigurations = new Dictionary<Type, CustomCborConfiguration>();
        protected readonly Dictionary<Type, EntityCborConfiguration> Configurations = new Dictionary<Type, EntityCborConfiguration>();

        public void AddConfig<T> (IEntityCborConfiguration<T> entityCborConfiguration) where T : class, new()
        {
            // The configuration is registered before Configure runs, so the builder edits the
            // stored instance in place.
            var cborConfiguration = BuildDefaultConfiguration<T>(entityCborConfiguration);
            entityCborConfiguration.Configure(new EntityConfigurationBuilder<T>(cborConfiguration));
        }

        public void AddAbstractConfig<T> (IAbstractEntityCborConfiguration<T> entityCborConfiguration)
            where T : class
        {
            var cborConfiguration = BuildDefaultConfiguration<T>(entityCborConfiguration);
            // Abstract types get ConfigureDiscriminator instead of Configure; Verify later
            // requires that it set AbstractConstructorConfig through IsAbstractConstructor.
            entityCborConfiguration.ConfigureDiscriminator(new EntityConfigurationBuilder<T>(cborConfiguration));
        }

        public void AddCustomConfig<T>(ICustomCborConfiguration<T> customCborConfiguration) where T : class
        {
            var targetType = typeof(T);
            CustomCborConfigurations[targetType] = new CustomCborConfiguration<T>(customCborConfiguration);
        }

        EntityCborConfiguration BuildDefaultConfiguration<T>(IEntityCborConfiguration entityCborConfiguration)
        {
            var targetType = typeof(T);
            var cborConfiguration = new EntityCborConfiguration(targetType, entityCborConfiguration.CompositionType);
            Configurations[targetType] = cborConfiguration;
            return cborConfiguration;
        }

        /// <summary>
        /// Checks all data configurations for validity - for example not using null keys, or conflicting keys.  Should be called after all configurations are registered.
        /// </summary>
        public void Verify()
        {
            foreach (var entityCborConfigurationPair in Configurations)
            {
                var entityCborConfiguration = entityCborConfigurationPair.Value;

                if (entityCborConfiguration.TargetType.IsAbstract)
                {
                    // IsAbstractConstructor sets AbstractConstructorConfig, which carries the
                    // member whose value selects the concrete type.
                    var discriminatingConfig = entityCborConfiguration.AbstractConstructorConfig.DiscriminatingMemberConfig;
                    if (discriminatingConfig == null)
                        throw new Exception($"Abstract configurations should call IsAbstractConstructor for {entityCborConfigurationPair}");
                    if (entityCborConfiguration.CompositionType == CborCompositionType.Array && discriminatingConfig.OrderValue == null)
                        throw new Exception($"Null OrderValue {discriminatingConfig}");
                    if (entityCborConfiguration.CompositionType == CborCompositionType.Map && discriminatingConfig.KeyValue == null)
                        throw new Exception($"Null key {discriminatingConfig}");
                    // Array compositions may leave the key null; only a non-null key is indexed.
                    if (discriminatingConfig.KeyValue != null)
                        entityCborConfiguration.MapDictionary[discriminatingConfig.KeyValue] = discriminatingConfig;
                }
                else
                {
                    if (entityCborConfiguration.CompositionType == CborCompositionType.Array)
                    {
                        try
                        {

                            // Members are ordered by the boxed OrderValue from HasOrder, so
                            // members with orders 2, 0, 1 are laid out as 0, 1, 2. Null orders
                            // sort first and are then rejected below.
                            entityCborConfiguration.ArrayElements = entityCborConfiguration.CborConfigurations
                                .Select(x => x.Value).OrderBy(x => x.OrderValue).ToArray();
                            foreach (var memberCborConfiguration in entityCborConfiguration.ArrayElements)
                            {
                                if (memberCborConfiguration.OrderValue == null)
                                    throw new Exception($"Null OrderValue {memberCborConfiguration}");
                            }
                        }
                        catch (Exception exception)
                        {
                            // Any failure, including a null order, is rethrown wrapped with the
                            // type and its configuration, so the faulty registration can be found.
                            throw new Exception($"Error configuring array: {entityCborConfigurationPair}", exception);
                        }
                    }
                    else if (entityCborConfiguration.CompositionType == CborCompositionType.Map)
                    {
                        try
                        {
                            IEnumerable<KeyValuePair<MemberInfo, MemberCborConfiguration>> members = entityCborConfiguration.CborConfigurations;
                            // Sorted maps write their keys in the bytewise order of the keys'
                            // encodings (RFC 8949 section 4.2.1), for example 1, -1, -2, -3.
                            if (entityCborConfiguration.SortedKeys)
                                members = members.OrderBy(x => EncodeKey(x.Value.KeyValue), Comparer<byte[]>.Create((a, b) => a.AsSpan().SequenceCompareTo(b)));
                            // Duplicate detection uses boxed key equality, so the same key used on
                            // two members throws here rather than overwriting an entry.
                            foreach (var memberCborConfigurationPair in members)
                            {
                                var memberCborConfiguration = memberCborConfigurationPair.Value;
                                if (memberCborConfiguration.KeyValue == null)
                                    throw new Exception($"Null key {memberCborConfiguration}");
                                if (entityCborConfiguration
                                    .MapDictionary
                                    .ContainsKey(memberCborConfiguration.KeyValue))
                                    throw new Exception($"Duplicate key {memberCborConfiguration}");
                                entityCborConfiguration
                                    .MapDictionary
                                    .Add(memberCborConfiguration.KeyValue, memberCborConfiguration);
                            }
                        }
                        catch (Exception exception)
                        {
                            throw new Exception($"Error configuring map: {entityCborConfigurationPair}", exception);
                        }
                    }
                }

                // Once the raw member list is cleared, the array and map steps cannot run again
                // for this entity, and later PropertyConfiguration calls on it find no list, so
                // registration must be complete first.
                entityCborConfiguration.CborConfigurations = null;
            }
        }

        /// <summary>
        /// Produces a key's CBOR encoding for sorting: ulong 1 gives 0x01, long -1 gives 0x20, and
        /// a string writes a text header followed by its UTF-8 bytes. Any other key type writes
        /// nothing and yields an empty array, which sorts first.
        /// </summary>
        private static byte[] EncodeKey(object key)
        {
            using var buffer = new ByteBufferWriter();
            var writer = new CborWriter(buffer);
            switch (key)
            {
                case ulong unsignedKey:
                    writer.WriteUInt64(unsignedKey);
                    break;
                case long signedKey:
                    writer.WriteInt64(signedKey);
                    break;
                case string stringKey:
                    writer.WriteString(stringKey);
                    break;
            }

            return buffer.WrittenSpan.ToArray();
        }
    }
}
