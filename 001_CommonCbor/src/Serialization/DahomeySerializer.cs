/*
 * Writes an object graph to CBOR bytes using the configurations held by DahomeyBase. Each value is
 * dispatched in a fixed order: a registered custom configuration first, then an entity
 * configuration as an array or map, then any dictionary, then generic enumerables and arrays, and
 * finally a switch of primitives. Array and map headers carry their length up front, so counts are
 * computed before members are written, and for arrays they are checked afterwards. A
 * SimpleFrameStack tracks the path being written, and a failure is rethrown as a CborException
 * carrying that stack.
 */
using Common.Cbor.Helpers;
using Common.Cbor.ModelConfiguration;
using Dahomey.Cbor.Serialization;
using Dahomey.Cbor.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Common.Cbor.Serialization
{
    internal class DahomeySerializer : DahomeyBase, ICborSerializer
    {
        public byte[] Serialize<T>(T target)
        {
            // A null root is refused here, while null values nested inside are written as CBOR
            // null by the recursive overload.
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            // Created outside the try block so the catch can hand it to the CborException.
            SimpleFrameStack frameStack = new SimpleFrameStack();
            try
            {
                using var buff = new ByteBufferWriter();
                var writer = new CborWriter(buff);
                Serialize(frameStack, ref writer, target);
                // Copies the written bytes out before the using statement disposes the buffer.
                return buff.WrittenSpan.ToArray();
            }
            catch (Exception e)
            {
                throw new CborException(
                    $"Error serializing:{typeof(T).Name}",
                    frameStack, e);
            }
        }

        private void Serialize(SimpleFrameStack simpleFrameStack, ref CborWriter writer,
            object target)
        {
            // Custom configurations are checked before entity configurations, so a type registered
            // in both is written by its custom code. Lookup is by exact runtime type, so a
            // subclass of a configured type does not match.
            var actualTargetType = target?.GetType();
            if (actualTargetType != null && CustomCborConfigurations.ContainsKey(actualTargetType))
            {
                var customConfig = CustomCborConfigurations[actualTargetType];
                using var customFrame = simpleFrameStack.Push(actualTargetType);
                SerializeCustom(simpleFrameStack, ref writer, customConfig, target);
                return;
            }

            if (actualTargetType != null && Configurations.ContainsKey(actualTargetType))
            {
                var entityConfig = Configurations[actualTargetType];
                using var entityFrame = simpleFrameStack.Push(entityConfig);

                if (entityConfig.CompositionType == CborCompositionType.Array)
                {
                    SerializeArray(simpleFrameStack, ref writer, entityConfig, target);
                }
                else if (entityConfig.CompositionType == CborCompositionType.Map)
                {
                    SerializeMap(simpleFrameStack, ref writer, entityConfig, target);
                }
                return;
            }

            if (target is IDictionary dictActual)
            {
                // The key and value types come from the generic IDictionary interface and are used
                // only for the frame label. A dictionary without that interface throws.
                var targetType = target.GetType().GetInterface(typeof(IDictionary<,>).Name)
                                 ?? throw new Exception("Dictionary not generic?");

                var types = targetType.GetGenericArguments();
                var keyType = types[0];
                var valueType = types[1];
                using var frame = simpleFrameStack.Push($"Dictionary<{keyType.Name}, {valueType.Name}>");
                // Each entry is written key first and then value, both through the full dispatch,
                // so keys may themselves be configured types.
                writer.WriteBeginMap(dictActual.Count);
                foreach (DictionaryEntry obj in dictActual)
                {
                    Serialize(simpleFrameStack, ref writer, obj.Key);
                    Serialize(simpleFrameStack, ref writer, obj.Value);
                }
                writer.WriteEndMap(dictActual.Count);
                return;
            }

            // Generic enumerables and arrays are written as arrays. A string is not generic and a
            // byte[] is a byte string, so both fall through to the primitive switch.
            if (target is IEnumerable enumActual &&
                actualTargetType != null &&
                (actualTargetType.IsGenericType || actualTargetType.IsArray && target is not byte[]))
            {
                var targetType = actualTargetType.IsArray ? actualTargetType.GetElementType() : actualTargetType.GetGenericArguments()[0];
                using var enumFrame = simpleFrameStack.Push($"IEnumerable<{targetType.Name}>");
                // Collections report their size directly, while any other enumerable is walked
                // once to count it and again to write it.
                var listLength = enumActual switch
                {
                    Array array => array.Length,
                    ICollection collection => collection.Count,
                    IEnumerable enumerable => enumerable.Cast<object>().Count(),
                    _ => throw new InvalidOperationException()
                };
                writer.WriteBeginArray(listLength);
                foreach (var obj in enumActual)
                {
                    Serialize(simpleFrameStack, ref writer, obj);
                }
                writer.WriteEndArray(listLength);
                return;
            }

            // Only values that no earlier branch claimed reach this switch; null lands here too,
            // with a null type pushed on the frame.
            using var frame2 = simpleFrameStack.Push(actualTargetType);
            switch (target)
            {
                case null:
                    writer.WriteNull();
                    break;
                // Already-encoded CBOR bytes are wrapped as tag 24 with a byte string, without
                // being re-encoded.
                case DoubleEncodedCborBytes bytes:
                    writer.WriteSemanticTag(24);
                    writer.WriteByteString(bytes.Data);
                    break;
                case int integer:
                    writer.WriteInt32(integer);
                    break;
                case uint unsignedInteger:
                    writer.WriteUInt32(unsignedInteger);
                    break;
                case long longValues:
                    writer.WriteInt64(longValues);
                    break;
                case ulong unsignedLongValue:
                    writer.WriteUInt64(unsignedLongValue);
                    break;
                case string str:
                    writer.WriteString(str);
                    break;
                case bool boolean:
                    writer.WriteBoolean(boolean);
                    break;
                case byte singleByteValue:
                    writer.WriteByte(singleByteValue);
                    break;
                case byte[] bytex:
                    writer.WriteByteString(bytex);
                    break;
                // The value is converted to UTC and written under tag 0 in whole seconds, so any
                // fraction of a second is dropped.
                case DateTimeOffset dt:
                    writer.WriteSemanticTag(0);
                    var formatD = dt.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
                    writer.WriteString(formatD);
                    break;
                // Tagged 1004 and followed by the yyyy-MM-dd text from Iso18013DateOnly.ToString.
                case Iso18013DateOnly dt:
                    writer.WriteSemanticTag(1004);
                    writer.WriteString(dt.ToString());
                    break;
                default:
                    throw new Exception("Not supported item: " + target.GetType().Name);
            }
        }

        /// <summary>
        /// GetMapCount must agree with the skip rule below: a member is written when it is required
        /// or when its value differs from its default. Each getter runs twice, once for counting
        /// and once for writing. Entries follow the enumeration order of MapDictionary.
        /// </summary>
        private void SerializeMap(SimpleFrameStack simpleFrameStack, ref CborWriter writer,
            EntityCborConfiguration entityConfig, object target)
        {
            int mapCount = GetMapCount(entityConfig, target);
            writer.WriteBeginMap(mapCount);

            foreach (var kvp in entityConfig.MapDictionary)
            {
                var mapElement = kvp.Value;
                using var frame = simpleFrameStack.Push(mapElement);
                var value = mapElement.ConfigHelper.GetValue(target);
                if (mapElement.IsDefaultValue(value) && mapElement.IsRequired == false)
                {
                    continue;
                }

                var keyValue = mapElement.KeyValue;
                Serialize(simpleFrameStack, ref writer, keyValue);

                // This is reached only for a required member or one whose default is non-null. The
                // key has already been written, so it must be followed by a value, and null is
                // written as CBOR null.
                if (value == null)
                {
                    writer.WriteNull();
                    continue;
                }

                // The member is encoded on its own into a temporary buffer and then written as tag
                // 24 plus a byte string holding those bytes. The shared frame stack still records
                // the nested path.
                if (mapElement.DoubleEncode)
                {
                    writer.WriteSemanticTag(24);
                    using var buff = new ByteBufferWriter();
                    var tmpWriter = new CborWriter(buff);
                    Serialize(simpleFrameStack, ref tmpWriter, value);
                    writer.WriteByteString(buff.WrittenSpan);
                }
                else
                {
                    Serialize(simpleFrameStack, ref writer, value);
                }
            }

            writer.WriteEndMap(mapCount);
        }

        private void SerializeCustom(SimpleFrameStack simpleFrameStack, ref CborWriter writer,
            CustomCborConfiguration customConfig, object target)
        {
            customConfig.Serialize(ref writer, target);
        }

        /// <summary>
        /// Writes the configured array members in order and counts every item written, with inline
        /// members adding one item per element. The header uses GetArrayCount, and a mismatch with
        /// the final count throws, which the caller wraps in a CborException.
        /// </summary>
        private void SerializeArray(SimpleFrameStack simpleFrameStack, ref CborWriter writer,
            EntityCborConfiguration entityConfig, object target)
        {
            int count = 0;
            int arrayCount = GetArrayCount(entityConfig, target);
            writer.WriteBeginArray(arrayCount);
            foreach (var arrayMember in entityConfig.ArrayElements)
            {
                using var memberFrame = simpleFrameStack.Push(arrayMember);
                var value = arrayMember.ConfigHelper.GetValue(target);
                // A null member always yields exactly one item. It is written as null when AsNull
                // is set, as an empty map or empty array when the member's type has that entity
                // configuration, and as null otherwise.
                if (value == null)
                {
                    var memberType = arrayMember.ConfigHelper.GetMemberInfoType();
                    if (arrayMember.AsNull)
                    {
                        writer.WriteNull();
                        count++;
                        continue;
                    }

                    if (Configurations.ContainsKey(memberType))
                    {
                        // Special case, since empty entity doesn't necessarily say if it
                        // is a map or array type, despite how it was configured.
                        // And Dahomey hard codes their stuff to *if* statements
                        var entityConfiguration = Configurations[memberType];
                        if (entityConfiguration.CompositionType == CborCompositionType.Map)
                        {
                            writer.WriteBeginMap(0);
                            writer.WriteEndMap(0);
                            count++;
                            continue;
                        }
                        if (entityConfiguration.CompositionType == CborCompositionType.Array)
                        {
                            writer.WriteBeginArray(0);
                            writer.WriteEndArray(0);
                            count++;
                            continue;
                        }
                        writer.WriteNull();
                        count++;
                        continue;
                    }
                    writer.WriteNull();
                    count++;
                    continue;
                }

                // Inline members splice their elements into the parent array rather than nesting a
                // child array.
                if (arrayMember.IsInlineArray)
                {
                    // With DoubleEncode, each element is tagged 24 and encoded separately into its
                    // own byte string.
                    if (arrayMember.DoubleEncode)
                    {
                        foreach (var item in (IEnumerable)value)
                        {
                            writer.WriteSemanticTag(24);
                            using var buff = new ByteBufferWriter();
                            var tmpWriter = new CborWriter(buff);
                            Serialize(simpleFrameStack, ref tmpWriter, item);
                            writer.WriteByteString(buff.WrittenSpan);
                            count++;
                        }
                    }
                    else
                    {
                        foreach (var item in (IEnumerable)value)
                        {
                            Serialize(simpleFrameStack, ref writer, item);
                            count++;
                        }
                    }
                }
                else if (arrayMember.DoubleEncode)
                {
                    writer.WriteSemanticTag(24);
                    using var buff = new ByteBufferWriter();
                    var tmpWriter = new CborWriter(buff);
                    Serialize(simpleFrameStack, ref tmpWriter, value);
                    writer.WriteByteString(buff.WrittenSpan);
                    count++;
                }
                else
                {
                    Serialize(simpleFrameStack, ref writer, value);
                    count++;
                }
            }

            // Catches a header and written items that disagree, such as an enumerable that yields
            // a different number of items on its second walk.
            if (count != arrayCount)
            {
                throw new Exception($"Error serializing array, got {count} but expected {arrayCount}");
            }

            writer.WriteEndArray(arrayCount);
        }

        /// <summary>
        /// Required members always count, even when null; the others count only when IsDefaultValue
        /// says the value differs from the default.
        /// </summary>
        private static int GetMapCount(EntityCborConfiguration entityConfig, object target)
        {
            int mapCount = 0;
            foreach (var element in entityConfig.MapDictionary)
            {
                var mapElement = element.Value;
                if (mapElement.IsRequired)
                {
                    mapCount++;
                    continue;
                }

                var value = mapElement.ConfigHelper.GetValue(target);
                if (!mapElement.IsDefaultValue(value))
                {
                    mapCount++;
                }
            }

            return mapCount;
        }

        /// <summary>
        /// Counts one slot per ordinary member and one per element for inline members, so members
        /// a, an inline array of 3 and b give 1 + 3 + 1 = 5. An inline member must hold a non-null
        /// enumerable, otherwise the final arm throws.
        /// </summary>
        private static int GetArrayCount(EntityCborConfiguration entityConfig, object target)
        {
            int total = 0;
            foreach (var element in entityConfig.ArrayElements)
            {
                if (element.IsInlineArray)
                {
                    var value = element.ConfigHelper.GetValue(target);
                    var length = value switch
                    {
                        Array array => array.Length,
                        ICollection collection => collection.Count,
                        IEnumerable enumerable => enumerable.Cast<object>().Count(),
                        _ => throw new Exception("Expected inline type to be IEnumerable. Instead, it is " + element.ConfigHelper.GetMemberInfoType().Name)
                    };
                    total += length;
                }
                else
                {
                    total++;
                }
            }

            return total;
        }
    }
}
