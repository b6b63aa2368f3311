/*
 * Holds the mapping of one target type to CBOR: whether it is laid out as an array or a map,
 * whether its map keys are sorted, and its member configurations indexed by member, by map key and
 * by array position. The constructor reads MapKeyAttribute from public properties into
 * CborConfigurations. Map lookups go through GetMemberByMapKey, which matches keys across long and
 * ulong.
 */
using Common.Cbor.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Common.Cbor.ModelConfiguration
{
    internal class EntityCborConfiguration
    {
        public EntityCborConfiguration(Type targetType, CborCompositionType compositionType)
        {
            TargetType = targetType;
            // List is laid out as an array; FlatMap, SortedMap and Dictionary as maps, SortedMap
            // with its keys in canonical order.
            CompositionType = compositionType == CborCompositionType.List ? CborCompositionType.Array
                : compositionType == CborCompositionType.Array ? compositionType : CborCompositionType.Map;
            // Derived from the requested type before normalisation, since CompositionType no
            // longer tells SortedMap apart from the other maps.
            SortedKeys = compositionType == CborCompositionType.SortedMap;
            AddAttributeConfigs(targetType, CompositionType);
        }

        private void AddAttributeConfigs(Type targetType, CborCompositionType cborCompositionType)
        {
            var properties = targetType.GetProperties();
            foreach (var property in properties)
            {
                if (property.GetCustomAttribute(typeof(MapKeyAttribute)) is MapKeyAttribute keyAttribute)
                {
                    // The normalised type is passed in, so FlatMap, SortedMap and Dictionary all
                    // pass this check and only Array or List throws.
                    if (cborCompositionType != CborCompositionType.Map)
                    {
                        throw new Exception(
                            $"MapKeyAttribute is valid only on map cbor types - {targetType.Name} isn't set as a map");
                    }

                    // An entry already present for the property is reused, and its key and
                    // required flag are overwritten.
                    if (CborConfigurations.ContainsKey(property) == false)
                    {
                        CborConfigurations[property] =
                            new MemberCborConfiguration(this, new MemberConfigHelper(property));
                    }

                    CborConfigurations[property].KeyValue = keyAttribute.KeyValue;
                    CborConfigurations[property].IsRequired = keyAttribute.IsRequired;
                }
            }
        }

        public System.Type TargetType { get; }
        public CborCompositionType CompositionType { get; }
        public bool SortedKeys { get; }
        
        public Dictionary<MemberInfo, MemberCborConfiguration> CborConfigurations { get; set; } = new Dictionary<MemberInfo, MemberCborConfiguration>();
        public Dictionary<object, MemberCborConfiguration> MapDictionary { get; } = new Dictionary<object, MemberCborConfiguration>();
        public MemberCborConfiguration[] ArrayElements { get; set; }
        public AbstractConstructorConfig AbstractConstructorConfig { get; set; }

        public MemberCborConfiguration GetMemberByMapKey(object keyValue)
        {
            if (CompositionType != CborCompositionType.Map)
            {
                throw new NotSupportedException("Expected a map type when calling this, which this type is not: " + TargetType.Name);
            }

            // Does a linear scan over all keys with KeyCompare rather than a dictionary lookup,
            // since stored and incoming keys may be boxed as different integer types. No match
            // returns null, and more than one match throws.
            var data = MapDictionary.Where(x => KeyCompare(x.Key, keyValue)).ToList();
            if (data.Count == 0) return null;
            if (data.Count == 1)
            {
                return data[0].Value;
            }

            throw new Exception("More than matching key: " + keyValue);
        }

        /// <summary>
        /// Only long, ulong and string pairs can match, and any other type, such as int, returns
        /// false. Mixed signs are compared after a cast, so long -1 becomes 18446744073709551615
        /// and equals ulong.MaxValue.
        /// </summary>
        private static bool KeyCompare(object a, object b)
        {
            switch (a, b)
            {
                case (ulong x, ulong y):
                    return x == y;
                case (ulong x, long y):
                    return x == (ulong)y;
                case (long x, ulong y):
                    return x == (long)y;
                case (long a2, long b2):
                    return a2 == b2;
                case (string a3, string b3):
                    return string.Equals(a3, b3, StringComparison.Ordinal);
            }

            return false;
        }

        public override string ToString()
        {
            return
                $"\n{nameof(TargetType)}={TargetType.Name}\n{nameof(CompositionType)}={CompositionType}\n";
        }
    }
}
