/*
 * Registers a map member whose value is read and written through caller-supplied delegates instead
 * of a property. The constructor adds it to the entity's MapDictionary under the given key.
 * Serialize and Deserialize store the getter and setter on the shared helper and return this for
 * chaining.
 */
using Common.Cbor.Helpers;
using System;

namespace Common.Cbor.ModelConfiguration
{
    public class CustomMapConfiguration<TEntity, TKey, TValue>
    {
        private readonly CustomMapHelper<TEntity, TKey, TValue> customMapHelper;

        internal CustomMapConfiguration(TKey key, EntityCborConfiguration entityCborConfiguration, bool isRequired)
        {
            // Duplicate detection uses the dictionary's default equality, so a boxed long and a
            // boxed ulong with the same number count as different keys here.
            if (entityCborConfiguration.MapDictionary.ContainsKey(key))
            {
                throw new Exception("Key already defined: " + key);
            }

            customMapHelper = new CustomMapHelper<TEntity, TKey, TValue>(key);
            var memberConfiguration = new MemberCborConfiguration(entityCborConfiguration, customMapHelper)
            {
                KeyValue = key, DefaultValue = default(TValue), IsRequired = isRequired
            };
            entityCborConfiguration.MapDictionary[key] = memberConfiguration;
        }

        public CustomMapConfiguration<TEntity, TKey, TValue> Deserialize(Action<TEntity,TValue> assignValue)
        {
            customMapHelper.SetValueHelper = assignValue;
            return this;
        }

        public CustomMapConfiguration<TEntity, TKey, TValue> Serialize(Func<TEntity, TValue> getValue)
        {
            customMapHelper.GetValueHelper = getValue;
            return this;
        }
    }
}
