/*
 * Decodes a CBOR byte array into a typed object graph by recursive dispatch on the requested type.
 * The order is: custom configurations, then entity configurations (abstract, array or map
 * composition), then generic dictionaries, then generic enumerables, then a fixed set of scalar,
 * nullable, date and wrapper types. One SimpleFrameStack is threaded through every call, and
 * branches push a frame before reading. When an exception escapes, the public Deserialize wraps it
 * in a CborException carrying that stack and a hex dump of the input. The CborReader is passed by
 * ref so every read advances one shared position, while tag-24 double-encoded items are decoded
 * with a separate reader over their inner bytes.
 */
using Common.Cbor.Helpers;
using Common.Cbor.ModelConfiguration;
using Dahomey.Cbor.Serialization;
using Dahomey.Cbor.Util;
using System;
using System.Collections;
using System.Linq;

namespace Common.Cbor.Deserialization
{
    internal class DahomeyDeserializer : DahomeyBase, ICborDeserializer
    {
        /// <summary>
        /// Decodes exactly one top-level item and then requires the reader's remaining buffer to be
        /// empty. For example, a valid item followed by 3 stray bytes fails with "Additional 3
        /// bytes unparsed". That failure, like every other, is rewrapped by the catch block below.
        /// </summary>
        public T Deserialize<T>(byte[] data)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            var simpleFrameStack = new SimpleFrameStack();
            try
            {
                var reader = new CborReader(data);
                var value = (T)Deserialize(simpleFrameStack, ref reader, typeof(T));
                if (reader.Buffer.Length > 0)
                    throw new Exception($"Additional {reader.Buffer.Length} bytes unparsed - rejecting");
                return value;
            }
            catch (Exception ex)
            {
                // Builds a hex dump of the whole input with two uppercase hex digits per byte
                // between "===" lines, so bytes 0xA1 0x01 appear as "A101".
                var buffer = Environment.NewLine + "===" + Environment.NewLine + string.Join(string.Empty, data.Select(x => x.ToString("X2"))) + Environment.NewLine + "===" + Environment.NewLine;
                // The frame stack is handed to the exception as it stood when the failure was
                // thrown, so it records how deep decoding had got.
                throw new CborException("Error deserializing:" + buffer, simpleFrameStack, ex);
            }
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins. A type with a custom
        /// configuration never reaches the entity path. A configured entity that is neither
        /// abstract nor Array or Map composed falls through to the dictionary, enumerable and
        /// scalar checks.
        /// </summary>
        private object Deserialize(SimpleFrameStack simpleFrameStack, ref CborReader reader, Type type)
        {
            if (CustomCborConfigurations.ContainsKey(type))
            {
                var config = CustomCborConfigurations[type];
                var frame = simpleFrameStack.Push(type);
                var result = DeserializeCustom(ref reader, config);
                frame.Dispose();
                return result;
            }

            if (Configurations.ContainsKey(type))
            {
                var entityConfig = Configurations[type];
                var frame = simpleFrameStack.Push(entityConfig);
                // Abstractness is checked before composition, so every configured abstract type
                // goes through DeserializeAbstract, which itself rejects Array composition.
                if (type.IsAbstract)
                {
                    var serialization = DeserializeAbstract(simpleFrameStack, ref reader, entityConfig);
                    frame.Dispose();
                    return serialization;
                }
                if (entityConfig.CompositionType == CborCompositionType.Array)
                {
                    var serialization = DeserializeArray(simpleFrameStack, ref reader, entityConfig);
                    frame.Dispose();
                    return serialization;
                }
                if (entityConfig.CompositionType == CborCompositionType.Map)
                {
                    var serialization = DeserializeMap(simpleFrameStack, ref reader, entityConfig);
                    frame.Dispose();
                    return serialization;
                }
            }

            // Dictionaries first
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                // Locates the generic IDictionary<,> interface by name and takes its key and value
                // type arguments. A type that implements only the non-generic IDictionary throws
                // here.
                var genericDictionary = (type.GetInterface(typeof(System.Collections.Generic.IDictionary<,>).Name) ?? throw new Exception("Dictionary not generic?")).GetGenericArguments();
                var keyType = genericDictionary[0];
                var valueType = genericDictionary[1];
                
                var frame = simpleFrameStack.Push($"Dictionary<{keyType.Name}, {valueType.Name}>");

                reader.ReadBeginMap();
                var mapSize = reader.ReadSize();

                // A size below one, which includes an empty map, yields null rather than an empty
                // dictionary.
                if (mapSize < 1)
                {
                    frame.Dispose();
                    return null;
                }

                // Requires a public parameterless constructor on the requested dictionary type.
                var target = Activator.CreateInstance(type);
                var dictionary = (IDictionary)target;
                for (var i = 0; i < mapSize; i++)
                {
                    object key;
                    // Only uint, string, ulong, int and long keys are supported, and each is read
                    // with the matching reader call, so a key of any other type throws.
                    if (keyType == typeof(uint))
                        key = reader.ReadUInt32();
                    else if (keyType == typeof(string))
                        key = reader.ReadString();
                    else if (keyType == typeof(ulong))
                        key = reader.ReadUInt64();
                    else if (keyType == typeof(int))
                        key = reader.ReadInt32();
                    else if (keyType == typeof(long))
                        key = reader.ReadInt64();
                    else
                        throw new Exception("unsupported key type" + keyType.Name);

                    var value = Deserialize(simpleFrameStack, ref reader, valueType);
                    // Uses the indexer rather than Add, so a repeated key silently replaces the
                    // earlier value instead of failing.
                    dictionary[key ?? throw new Exception("Missing label value")] = value;
                }

                frame.Dispose();
                return target;
            }

            // string and byte[] are not generic types and so skip this branch and reach the scalar
            // checks below. The value produced is always a List<> of the first generic argument,
            // whatever the requested collection type.
            if (typeof(IEnumerable).IsAssignableFrom(type) && type.IsGenericType)
            {
                var elementType = type.GetGenericArguments()[0];
                var frame = simpleFrameStack.Push("IEnumerable<" + elementType.Name + ">");
                var result = DeserializeList(simpleFrameStack, ref reader, elementType);
                frame.Dispose();
                return result;
            }

            {
                // All remaining scalar types share this one frame, labelled with the requested
                // type.
                var frame = simpleFrameStack.Push(type);

                if (type == typeof(string))
                {
                    var result = reader.ReadString();
                    frame.Dispose();
                    return result;
                }

                if (type == typeof(uint))
                {
                    var result = reader.ReadUInt32();
                    frame.Dispose();
                    return result;
                }

                if (type == typeof(byte[]))
                {
                    // A CBOR null is accepted for byte[] and returns null without reading a byte
                    // string.
                    if (reader.GetCurrentDataItemType() == CborDataItemType.Null)
                    {
                        reader.ReadNull();
                        frame.Dispose();
                        return null;
                    }

                    var result = reader.ReadByteString();
                    // Byte strings larger than 10,000,000 bytes are rejected.
                    if (result.Length > 10_000_000)
                        throw new Exception("Expected more than 10_000_000 bytes");
                    frame.Dispose();
                    // ToArray copies the bytes out of the reader's buffer.
                    return result.ToArray();
                }

                if (type == typeof(bool))
                {
                    var result = reader.ReadBoolean();
                    frame.Dispose();
                    return result;
                }

                if (type == typeof(bool?))
                {
                    if (reader.GetCurrentDataItemType() == CborDataItemType.Null)
                    {
                        reader.ReadNull();
                        frame.Dispose();
                        return null;
                    }
                    bool? result = reader.ReadBoolean();
                    frame.Dispose();
                    return result;
                }

                if (type == typeof(uint?))
                {
                    if (reader.GetCurrentDataItemType() == CborDataItemType.Null)
                    {
                        reader.ReadNull();
                        frame.Dispose();
                        return null;
                    }
                    uint? result = reader.ReadUInt32();
                    frame.Dispose();
                    return result;
                }

                if (type == typeof(int?))
                {
                    if (reader.GetCurrentDataItemType() == CborDataItemType.Null)
                    {
                        reader.ReadNull();
                        frame.Dispose();
                        return null;
                    }
                    int? result = reader.ReadInt32();
                    frame.Dispose();
                    return result;
                }

                if (type == typeof(int))
                {
                    var result = reader.ReadInt32();
                    frame.Dispose();
                    return result;
                }

                // Null or a blank string gives null here. The non-nullable DateTimeOffset branch
                // below maps the same input to DateTimeOffset.MinValue instead.
                if (type == typeof(DateTimeOffset?))
                {
                    var result = ReadDateTimeOffset(ref reader);
                    frame.Dispose();
                    return result;
                }

                if (type == typeof(DateTimeOffset))
                {
                    var result = ReadDateTimeOffset(ref reader) ?? DateTimeOffset.MinValue;
                    frame.Dispose();
                    return result;
                }

                if (type == typeof(Iso18013DateOnly?))
                {
                    var result = ReadDateOnly(ref reader);
                    frame.Dispose();
                    return result;
                }

                if (type == typeof(Iso18013DateOnly))
                {
                    // As with DateTimeOffset, a null date becomes the cast of
                    // DateTimeOffset.MinValue instead of null.
                    var result = ReadDateOnly(ref reader) ?? (Iso18013DateOnly)DateTimeOffset.MinValue;
                    frame.Dispose();
                    return result;
                }

                if (type == typeof(DateOnlyOrDateTime))
                {
                    // A 1004 tag marks a date-only text value. Anything else is handed to
                    // ReadDateTimeOffset.
                    if (reader.TryReadSemanticTag(out var tag) && tag == 1004)
                    {
                        var result = Iso18013DateOnly.Parse(reader.ReadString());
                        frame.Dispose();
                        return result;
                    }
                    else
                    {
                        var result = ReadDateTimeOffset(ref reader) ?? DateTimeOffset.MinValue;
                        frame.Dispose();
                        return result;
                    }
                }

                if (type == typeof(DoubleEncodedCborBytes))
                {
                    // The 24 tag is mandatory. A null after it yields the default value, and
                    // otherwise the inner bytes are kept raw rather than decoded.
                    if (!reader.TryReadSemanticTag(out ulong tag) || tag != 24)
                        throw new Exception("DoubleEncodedCborBytes expects a wrapping '24' tag");
                    if (reader.GetCurrentDataItemType() == CborDataItemType.Null)
                    {
                        reader.ReadNull();
                        frame.Dispose();
                        return default(DoubleEncodedCborBytes);
                    }
                    var result = reader.ReadByteString();
                    if (result.Length > 10_000_000)
                        throw new Exception("Expected more than 10_000_000 bytes");
                    var doubleDecoded = new DoubleEncodedCborBytes(result.ToArray());
                    frame.Dispose();
                    return doubleDecoded;
                }

                // A plain object target reads one scalar item according to its CBOR type. Arrays,
                // maps and tagged values are not in ReadByType's switch and throw there.
                if (type == typeof(object))
                {
                    var keyType = reader.GetCurrentDataItemType();
                    var result = ReadByType(keyType, ref reader);
                    frame.Dispose();
                    return result;
                }

                // Nullable types not listed above fail with the underlying type named in the
                // message, for example "Nullable<Int64>".
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                    throw new NotImplementedException(nameof(Nullable) + "<" + type.GetGenericArguments()[0].Name + ">");

                throw new NotImplementedException(type.Name);
            }
        }

        /// <summary>
        /// Copies boxed values into a new List&lt;elementType&gt;. A value of the wrong type makes
        /// the non-generic IList.Add throw.
        /// </summary>
        private object GetGenericList(object[] result, Type elementType)
        {
            var target = Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(elementType));
            var list = (IList)target;
            foreach (var re in result)
                list.Add(re);
            return target;
        }

        /// <summary>
        /// Builds a Dictionary&lt;keyType, valueType&gt; from the entries. Add throws on a
        /// duplicate key or a key or value of the wrong type.
        /// </summary>
        private object GetGenericDictionary(IDictionary dictionary, Type keyType, Type valueType)
        {
            var target = Activator.CreateInstance(typeof(System.Collections.Generic.Dictionary<,>).MakeGenericType(keyType, valueType));
            var typedDictionary = (IDictionary)target;
            foreach (DictionaryEntry re in dictionary)
                typedDictionary.Add(re.Key, re.Value);
            return target;
        }

        /// <summary>
        /// The first map entry must be the discriminating member. Its decoded value is passed to
        /// each factory's GuardFunction, and exactly one must match, since Single throws on zero or
        /// several matches. The matching factory builds the concrete instance from the label, and
        /// the remaining entries are applied through that concrete type's own configuration.
        /// </summary>
        private object DeserializeAbstract(SimpleFrameStack simpleFrameStack, ref CborReader reader, EntityCborConfiguration abstractConfig)
        {
            var abstractConstructorConfig = abstractConfig.AbstractConstructorConfig;
            if (abstractConfig.CompositionType == CborCompositionType.Array)
                throw new Exception("Top level abstract array types are not supported");
            {
                reader.ReadBeginMap();
                var mapSize = reader.ReadSize();
                // An empty map gives null, and the caller then disposes its frame.
                if (mapSize < 1)
                    return null;
                var labelType = reader.GetCurrentDataItemType();
                var mapLabel = ReadMapLabelByType(labelType, ref reader);
                var config = abstractConfig.GetMemberByMapKey(mapLabel);
                if (config == null)
                    throw new Exception("Did not find abstract constructor configuration" + mapLabel);
                // This is a reference comparison, so a map whose first key belongs to any other
                // member is rejected even if the discriminator appears later.
                if (abstractConstructorConfig.DiscriminatingMemberConfig != config)
                    throw new Exception("Expected the abstract constructor configuration, but got " + config);
                var memberType = config.ConfigHelper.GetMemberInfoType();
                object memberValue;
                if (config.DoubleEncode)
                {
                    // The inner reader is independent, so the outer reader only moves past the
                    // byte string while its contents are decoded separately.
                    reader.TryReadSemanticTag(out ulong tag);
                    if (tag != 24)
                        throw new Exception("Expected double encoded item to have a type 24 on " + config);
                    var bytes = reader.ReadByteString();
                    if (memberType == typeof(byte[]))
                        memberValue = bytes.ToArray();
                    else
                    {
                        var innerReader = new CborReader(bytes);
                        memberValue = Deserialize(simpleFrameStack, ref innerReader, memberType);
                    }
                }
                else
                    memberValue = Deserialize(simpleFrameStack, ref reader, memberType);

                var target = abstractConstructorConfig.Factories.Single(x => x.GuardFunction(memberValue)).AbstractFactory(mapLabel);

                // We've already read a map element, so remove 1 from the count
                mapSize--;
                {
                    var f = simpleFrameStack.Push(target.GetType());
                    var concreteType = target.GetType();
                    // The concrete type returned by the factory must itself have an entity
                    // configuration, or this lookup throws.
                    var concreteConfig = Configurations[concreteType];
                    {
                        var f2 = simpleFrameStack.Push(concreteConfig);
                        // Passes the reduced count, so ApplyMap reads exactly the entries left
                        // after the discriminator. For example, a map of 4 entries leaves 3.
                        ApplyMap(simpleFrameStack, ref reader, concreteConfig, mapSize, target);
                        f2.Dispose();
                    }
                    f.Dispose();
                }
                return target;
            }
        }

        /// <summary>
        /// Assigns array items to members positionally, in ArrayElements order, with arraySize
        /// counting the items not yet consumed. The loop stops at the first member with no item
        /// left and fails only if that member is required. Items left over after all members throw.
        /// For example, with members A, B and optional C, a 2-item array fills A and B and stops at
        /// C, while a 4-item array fails with "Extra elements".
        /// </summary>
        private object DeserializeArray(SimpleFrameStack simpleFrameStack, ref CborReader reader, EntityCborConfiguration entityConfig)
        {
            reader.ReadBeginArray();
            var arraySize = reader.ReadSize();

            // An empty array gives null rather than an instance with no members set.
            if (arraySize < 1)
                return null;

            var target = Activator.CreateInstance(entityConfig.TargetType);

            foreach (var memberConfig in entityConfig.ArrayElements)
            {
                var memberFrame = simpleFrameStack.Push(memberConfig);
                if (arraySize <= 0)
                {
                    if (memberConfig.IsRequired)
                        throw new Exception("Ran out of elements");
                    memberFrame.Dispose();
                    break;
                }

                var memberType = memberConfig.ConfigHelper.GetMemberInfoType();
                if (memberConfig.SubPropDiscriminatorConfig != null)
                {
                    // The discriminator receives the partially filled target, so it can only see
                    // members assigned earlier in this loop.
                    memberType = memberConfig.SubPropDiscriminatorConfig.GetDiscriminatedType(target);
                    if (memberType == null)
                        throw new Exception("Expected a known discriminated type, but got nothing");
                }
                else if (memberConfig.IsInlineArray)
                {
                    // An inline array member is a generic collection, and its items are decoded as
                    // the collection's first generic argument.
                    memberType = memberType.GetGenericArguments()[0];
                }

                if (memberConfig.IsInlineArray)
                {
                    // An inline array takes every item still left in the outer array. Any member
                    // after it then finds none and stops the loop. Each item needs at least one
                    // byte, so a count above the remaining bytes cannot be valid and is rejected
                    // before the buffer is allocated.
                    var count = arraySize;
                    if (count > reader.Buffer.Length)
                        throw new Exception($"Inline array size {count} exceeds remaining {reader.Buffer.Length} bytes");
                    // don't decrement here
                    var buffer = new object[count];
                    if (memberConfig.DoubleEncode)
                    {
                        for (var i = 0; i < buffer.Length; i++)
                        {
                            reader.TryReadSemanticTag(out ulong tag);
                            if (tag != 24)
                                throw new Exception("Expected double encoded item to have a type 24 on " + memberConfig);
                            var bytes = reader.ReadByteString();
                            if (memberConfig.OnDoubleEncode!=null)
                            {
                                var byteArray = bytes.ToArray();
                                // The callback gets the raw inner bytes and the target for each
                                // item, before the item is decoded.
                                memberConfig.OnDoubleEncode(byteArray, target);
                            }
                            if (memberType == typeof(byte[]))
                                buffer[i] = bytes.ToArray();
                            else
                            {
                                var innerReader = new CborReader(bytes);
                                var value = Deserialize(simpleFrameStack, ref innerReader, memberType);
                                buffer[i] = value;
                            }
                            arraySize--;
                        }
                    }
                    else
                    {
                        for (var i = 0; i < buffer.Length; i++)
                        {
                            var value = Deserialize(simpleFrameStack, ref reader, memberType);
                            buffer[i] = value;
                            arraySize--;
                        }
                    }

                    // The list type comes from the member's declared type, not from the possibly
                    // discriminated memberType.
                    var elementType = memberConfig.ConfigHelper.GetMemberInfoType().GetGenericArguments()[0];
                    var typedValue = GetGenericList(buffer, elementType);
                    memberConfig.ConfigHelper.SetValue(target, typedValue);

                    memberFrame.Dispose();
                    continue;
                }

                if (memberConfig.DoubleEncode)
                {
                    reader.TryReadSemanticTag(out ulong tag);
                    if (tag != 24)
                        throw new Exception("Expected double encoded item to have a type 24 on " + memberConfig);

                    {
                        var bytes = reader.ReadByteString();
                        if (memberConfig.OnDoubleEncode!=null)
                        {
                            var byteArray = bytes.ToArray();
                            // Runs before the value is decoded and set, so the callback sees the
                            // target without this member filled in.
                            memberConfig.OnDoubleEncode(byteArray, target);
                        }
                        if (memberType == typeof(byte[]))
                            memberConfig.ConfigHelper.SetValue(target, bytes.ToArray());
                        else
                        {
                            var innerReader = new CborReader(bytes);
                            var value = Deserialize(simpleFrameStack, ref innerReader, memberType);
                            memberConfig.ConfigHelper.SetValue(target, value);
                        }
                    }
                    arraySize--;
                    memberFrame.Dispose();
                    continue;
                }

                // With AsNull, a CBOR null is stored directly. Without it, a null item goes to
                // Deserialize for the member type, which accepts null only for the types that
                // check for it.
                if (memberConfig.AsNull && reader.GetCurrentDataItemType() == CborDataItemType.Null)
                {
                    reader.ReadNull();
                    memberConfig.ConfigHelper.SetValue(target, null);
                    arraySize--;
                    memberFrame.Dispose();
                    continue;
                }

                {
                    var value = Deserialize(simpleFrameStack, ref reader, memberType);
                    memberConfig.ConfigHelper.SetValue(target, value);
                    arraySize--;
                    memberFrame.Dispose();
                    continue;
                }
            }

            if (arraySize > 0)
                throw new Exception("Extra elements in array composition");

            return target;
        }

        private object DeserializeCustom(ref CborReader reader, CustomCborConfiguration customCborConfiguration)
        {
            // The custom configuration reads from the same reader, so it must consume exactly its
            // own item for the following reads to stay aligned.
            return customCborConfiguration.Deserialize(ref reader);
        }

        /// <summary>
        /// An empty map gives null. Otherwise a new instance of the configured target type is
        /// filled by ApplyMap.
        /// </summary>
        private object DeserializeMap(SimpleFrameStack simpleFrameStack, ref CborReader reader, EntityCborConfiguration entityConfig)
        {
            reader.ReadBeginMap();
            var size = reader.ReadSize();
            if (size < 1)
                return null;
            var target = Activator.CreateInstance(entityConfig.TargetType);
            ApplyMap(simpleFrameStack, ref reader, entityConfig, size, target);
            return target;
        }

        /// <summary>
        /// Reads startSize label/value pairs. Labels with no configured member are skipped whole,
        /// including any nested arrays or maps. Seen-tracking is keyed by member configuration, not
        /// by label, so two labels that resolve to the same member count as a duplicate and throw.
        /// </summary>
        private void ApplyMap(SimpleFrameStack simpleFrameStack, ref CborReader reader, EntityCborConfiguration entityConfig, int startSize, object target)
        {
            var labelsSeen = entityConfig.MapDictionary.Select(x => x.Value).ToDictionary(x => x, _ => false);
            for (var i = 0; i < startSize; i++)
            {
                var labelType = reader.GetCurrentDataItemType();
                if (labelType == CborDataItemType.Null)
                    throw new Exception("Null label in a map - did you skip a read? item " + i);
                var mapLabel = ReadMapLabelByType(labelType, ref reader);

                var memberConfig = entityConfig.GetMemberByMapKey(mapLabel);
                if (memberConfig == null)
                {
                    SmartSkip(ref reader);
                }
                else
                {
                    if (labelsSeen[memberConfig])
                        throw new Exception("Duplicate key used: " + mapLabel);
                    labelsSeen[memberConfig] = true;
                    var memberFrame = simpleFrameStack.Push(memberConfig);
                    if (memberConfig.IsInlineArray)
                        throw new Exception("inline array cannot appear in a map");

                    var memberType = memberConfig.ConfigHelper.GetMemberInfoType();
                    if (memberConfig.SubPropDiscriminatorConfig != null)
                    {
                        // The discriminator sees only members already set from earlier map
                        // entries, so the discriminating entry must come first in the encoded map.
                        // An unresolved type is skipped for an optional member and throws for a
                        // required one.
                        memberType = memberConfig.SubPropDiscriminatorConfig.GetDiscriminatedType(target);
                        if (memberType == null)
                        {
                            if (!memberConfig.IsRequired)
                            {
                                SmartSkip(ref reader);
                                memberFrame.Dispose();
                                continue;
                            }
                            throw new Exception("Expected a known discriminated type, but got nothing");
                        }
                    }

                    if (memberConfig.DoubleEncode)
                    {
                        reader.TryReadSemanticTag(out ulong tag);
                        if (tag != 24)
                            throw new Exception("Expected double encoded item to have a type 24 on " + memberConfig);

                        var bytes = reader.ReadByteString();
                        if (memberConfig.OnDoubleEncode != null)
                        {
                            var byteArray = bytes.ToArray();
                            memberConfig.OnDoubleEncode(byteArray, target);
                        }

                        if (memberType == typeof(byte[]))
                            memberConfig.ConfigHelper.SetValue(target, bytes.ToArray());
                        else
                        {
                            // The nested item is decoded on its own reader, so the outer reader
                            // has already advanced past the whole byte string.
                            var innerReader = new CborReader(bytes);
                            var value = Deserialize(simpleFrameStack, ref innerReader, memberType);
                            memberConfig.ConfigHelper.SetValue(target, value);
                        }

                        memberFrame.Dispose();
                        continue;
                    }

                    {
                        var value = Deserialize(simpleFrameStack, ref reader, memberType);
                        memberConfig.ConfigHelper.SetValue(target, value);
                        memberFrame.Dispose();
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Skips one complete item without recursion by counting pending items. Each array adds its
        /// size, and each map adds twice its size for labels and values. Tracing [1, {"a": 2}]: the
        /// array brings pending to 2, the 1 is skipped, the map brings it back to 2, then "a" and 2
        /// are skipped and pending reaches 0. A long counter and 2L keep large declared sizes from
        /// overflowing int.
        /// </summary>
        private static void SmartSkip(ref CborReader reader)
        {
            long pending = 1;
            while (pending > 0)
            {
                pending--;
                var readType = reader.GetCurrentDataItemType();
                if (readType == CborDataItemType.Array)
                {
                    reader.ReadBeginArray();
                    var arraySize = reader.ReadSize();
                    if (arraySize > 0)
                        pending += arraySize;
                    continue;
                }
                if (readType == CborDataItemType.Map)
                {
                    reader.ReadBeginMap();
                    var size = reader.ReadSize();
                    if (size > 0)
                        pending += 2L * size; // label and value
                    continue;
                }
                reader.SkipDataItem();
            }
        }

        /// <summary>
        /// The 1004 tag is required even when the value is null. After it, only null or a text
        /// string is accepted.
        /// </summary>
        private static Iso18013DateOnly? ReadDateOnly(ref CborReader reader)
        {
            if (!reader.TryReadSemanticTag(out var tag) || tag != 1004)
                throw new Exception("Expected tag 1004 for date only");
            var keyType = reader.GetCurrentDataItemType();
            if (keyType == CborDataItemType.Null)
            {
                reader.ReadNull();
                return null;
            }
            if (keyType != CborDataItemType.String)
                throw new Exception("Expected string data type for date only ");
            return Iso18013DateOnly.Parse(reader.ReadString());
        }

        /// <summary>
        /// The item type is captured first, and any semantic tag is rejected. Numbers are seconds
        /// since the Unix epoch, with the fraction of a float added separately. For example, 1.5
        /// gives epoch plus 1 s plus 0.5 s, and -1.5 gives -1 s plus -0.5 s. Strings are parsed
        /// with the invariant culture and treated as UTC when they carry no offset.
        /// </summary>
        private static DateTimeOffset? ReadDateTimeOffset(ref CborReader reader)
        {
            var keyType = reader.GetCurrentDataItemType();
            if (reader.TryReadSemanticTag(out ulong tag))
                throw new Exception("Unexpected tag " + tag);
            switch (keyType)
            {
                case CborDataItemType.Null:
                    reader.ReadNull();
                    return null;
                case CborDataItemType.String:
                    var dateText = reader.ReadString();
                    if (string.IsNullOrWhiteSpace(dateText))
                        return null;
                    return DateTimeOffset.Parse(dateText, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal);
                case CborDataItemType.Unsigned:
                    return DateTimeOffset.FromUnixTimeSeconds((long)reader.ReadUInt64());
                case CborDataItemType.Signed:
                    return DateTimeOffset.FromUnixTimeSeconds((long)reader.ReadInt64());
                case CborDataItemType.Single:
                    var fh = reader.ReadSingle();
                    return DateTimeOffset.FromUnixTimeSeconds((long)fh).AddSeconds(fh - (long)fh);
                case CborDataItemType.Double:
                    var f = reader.ReadDouble();
                    return DateTimeOffset.FromUnixTimeSeconds((long)f).AddSeconds(f - (long)f);
                default:
                    throw new ArgumentOutOfRangeException(nameof(keyType), keyType, null);
            }
        }

        /// <summary>
        /// Labels may only be integers or text. Non-negative integers come back as boxed ulong and
        /// negative ones as boxed long, so label 1 reaches GetMemberByMapKey as a ulong.
        /// </summary>
        private object ReadMapLabelByType(CborDataItemType keyType, ref CborReader reader)
        {
            object mapLabel;
            switch (keyType)
            {
                case CborDataItemType.Signed:
                    mapLabel = reader.ReadInt64();
                    break;
                case CborDataItemType.Unsigned:
                    mapLabel = reader.ReadUInt64();
                    break;
                case CborDataItemType.String:
                    mapLabel = reader.ReadString();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(keyType), keyType, null);
            }

            return mapLabel;
        }

        private object ReadByType(CborDataItemType keyType, ref CborReader reader)
        {
            object mapLabel;
            switch (keyType)
            {
                case CborDataItemType.Signed:
                    mapLabel = reader.ReadInt64();
                    break;
                case CborDataItemType.Unsigned:
                    mapLabel = reader.ReadUInt64();
                    break;
                case CborDataItemType.String:
                    mapLabel = reader.ReadString();
                    break;
                case CborDataItemType.Boolean:
                    mapLabel = reader.ReadBoolean();
                    break;
                case CborDataItemType.ByteString:
                    mapLabel = reader.ReadByteString().ToArray();
                    break;
                case CborDataItemType.Decimal:
                    mapLabel = reader.ReadDecimal();
                    break;
                case CborDataItemType.Double:
                    mapLabel = reader.ReadDouble();
                    break;
                case CborDataItemType.Null:
                    reader.ReadNull();
                    mapLabel = null;
                    break;
                case CborDataItemType.Single:
                    mapLabel = reader.ReadSingle();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(keyType), keyType, null);
            }

            return mapLabel;
        }

        /// <summary>
        /// A size of zero or less gives null. A declared size above the remaining byte count is
        /// rejected before allocation, since every item takes at least one byte. For example, a
        /// header claiming 1,000,000 items with 10 bytes left throws at once.
        /// </summary>
        private object DeserializeList(SimpleFrameStack simpleFrameStack, ref CborReader reader, Type elementType)
        {
            reader.ReadBeginArray();

            var listSize = reader.ReadSize();
            if (listSize <= 0)
                return null;
            if (listSize > reader.Buffer.Length)
                throw new Exception($"List size {listSize} exceeds remaining {reader.Buffer.Length} bytes");
            var result = new object[listSize];
            for (var i = 0; i < listSize; i++)
            {
                var elementFrame = simpleFrameStack.Push("element " + i);
                var deserialize = Deserialize(simpleFrameStack, ref reader, elementType);
                result[i] = deserialize;
                elementFrame.Dispose();
            }

            return GetGenericList(result, elementType);
        }
    }
}
