// Stand-in for Dahomey.Cbor (NuGet package, not served here): Dahomey.Cbor.Serialization.CborReader,
// an RFC 8949 CBOR decoder over a byte span. Buffer holds the bytes not yet read. Semantic tags in
// front of an item are passed over by the Read methods and GetCurrentDataItemType unless read with
// TryReadSemanticTag. Maps, arrays and strings may have definite or indefinite length; for an
// indefinite map or array ReadSize gives the counted number of entries, and the closing break is
// consumed once its last entry has been read.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Text;

namespace Dahomey.Cbor.Serialization
{
    public ref struct CborReader
    {
        private const int MaxDepth = 512;

        private ReadOnlySpan<byte> buffer;
        private int size;
        private int openIndefinite;

        public CborReader(ReadOnlySpan<byte> buffer)
        {
            this.buffer = buffer;
            size = 0;
            openIndefinite = 0;
        }

        /// <summary>The bytes not read yet.</summary>
        public ReadOnlySpan<byte> Buffer => buffer;

        public CborDataItemType GetCurrentDataItemType()
        {
            SkipSemanticTags(true);
            var initialByte = buffer[0];
            switch (initialByte >> 5)
            {
                case 0: return CborDataItemType.Unsigned;
                case 1: return CborDataItemType.Signed;
                case 2: return CborDataItemType.ByteString;
                case 3: return CborDataItemType.String;
                case 4: return CborDataItemType.Array;
                case 5: return CborDataItemType.Map;
                case 6: return CborDataItemType.Decimal; // tag 4, a decimal fraction
            }

            switch (initialByte)
            {
                case 0xf4:
                case 0xf5:
                    return CborDataItemType.Boolean;
                case 0xf6:
                    return CborDataItemType.Null;
                case 0xf7:
                    return CborDataItemType.Undefined;
                case 0xf9:
                case 0xfa:
                    return CborDataItemType.Single;
                case 0xfb:
                    return CborDataItemType.Double;
                default:
                    throw new FormatException($"Unexpected CBOR simple value 0x{initialByte:X2}");
            }
        }

        public bool TryReadSemanticTag(out ulong semanticTag)
        {
            if (!buffer.IsEmpty && buffer[0] >> 5 == 6)
            {
                var length = ReadHead(buffer, 0, out _, out semanticTag, out _);
                buffer = buffer.Slice(length);
                return true;
            }

            semanticTag = 0;
            return false;
        }

        public void ReadNull()
        {
            SkipSemanticTags(false);
            if (buffer[0] != 0xf6)
                throw Unexpected("null");
            Consume(1);
        }

        public bool ReadBoolean()
        {
            SkipSemanticTags(false);
            var initialByte = buffer[0];
            if (initialByte != 0xf4 && initialByte != 0xf5)
                throw Unexpected("boolean");
            Consume(1);
            return initialByte == 0xf5;
        }

        public ulong ReadUInt64()
        {
            SkipSemanticTags(false);
            var length = ReadHead(buffer, 0, out var majorType, out var argument, out _);
            if (majorType != 0)
                throw Unexpected("unsigned integer");
            Consume(length);
            return argument;
        }

        public long ReadInt64()
        {
            SkipSemanticTags(false);
            var length = ReadHead(buffer, 0, out var majorType, out var argument, out _);
            if (majorType != 0 && majorType != 1)
                throw Unexpected("integer");
            if (argument > long.MaxValue)
                throw new OverflowException("CBOR integer does not fit in Int64");
            Consume(length);
            return majorType == 0 ? (long)argument : -1 - (long)argument;
        }

        public uint ReadUInt32() => checked((uint)ReadUInt64());

        public int ReadInt32() => checked((int)ReadInt64());

        public float ReadSingle()
        {
            SkipSemanticTags(false);
            var length = ReadHead(buffer, 0, out var majorType, out var argument, out _);
            float result;
            switch (buffer[0])
            {
                case 0xf9: result = (float)BitConverter.UInt16BitsToHalf((ushort)argument); break;
                case 0xfa: result = BitConverter.UInt32BitsToSingle((uint)argument); break;
                case 0xfb: result = (float)BitConverter.UInt64BitsToDouble(argument); break;
                default: throw Unexpected("floating point number");
            }

            Consume(length);
            return result;
        }

        public double ReadDouble()
        {
            SkipSemanticTags(false);
            var length = ReadHead(buffer, 0, out _, out var argument, out _);
            double result;
            switch (buffer[0])
            {
                case 0xf9: result = (double)BitConverter.UInt16BitsToHalf((ushort)argument); break;
                case 0xfa: result = BitConverter.UInt32BitsToSingle((uint)argument); break;
                case 0xfb: result = BitConverter.UInt64BitsToDouble(argument); break;
                default: throw Unexpected("floating point number");
            }

            Consume(length);
            return result;
        }

        /// <summary>
        /// Reads a decimal fraction (tag 4 over [exponent, mantissa]) or a floating point number.
        /// </summary>
        public decimal ReadDecimal()
        {
            SkipSemanticTags(true);
            if (!TryReadSemanticTag(out _))
                return (decimal)ReadDouble();

            ReadBeginArray();
            if (ReadSize() != 2)
                throw new FormatException("A decimal fraction holds exactly two integers");
            var exponent = ReadInt64();
            decimal value = ReadInt64();
            for (; exponent > 0; exponent--)
                value *= 10m;
            for (; exponent < 0; exponent++)
                value /= 10m;
            return value;
        }

        public string ReadString()
        {
            SkipSemanticTags(false);
            if (buffer[0] == 0xf6)
            {
                Consume(1);
                return null;
            }

            return Encoding.UTF8.GetString(ReadStringBytes(3, "text string"));
        }

        public ReadOnlySpan<byte> ReadByteString()
        {
            SkipSemanticTags(false);
            return ReadStringBytes(2, "byte string");
        }

        public void ReadBeginMap() => ReadBegin(5, "map");

        public void ReadBeginArray() => ReadBegin(4, "array");

        /// <summary>
        /// The number of entries (pairs for a map) of the map or array begun last.
        /// </summary>
        public int ReadSize() => size;

        /// <summary>
        /// Skips one whole data item with its tags and everything nested in it.
        /// </summary>
        public void SkipDataItem()
        {
            Consume(SkipItem(buffer, 0, 0));
        }

        private void ReadBegin(int expectedMajorType, string name)
        {
            SkipSemanticTags(false);
            var length = ReadHead(buffer, 0, out var majorType, out var argument, out var indefinite);
            if (majorType != expectedMajorType)
                throw Unexpected(name);
            if (indefinite)
            {
                var position = length;
                var count = 0;
                while (Peek(buffer, position) != 0xff)
                {
                    position = SkipItem(buffer, position, 0);
                    count++;
                }

                if (majorType == 5 && count % 2 != 0)
                    throw new FormatException("Indefinite-length map has a label without a value");
                size = majorType == 5 ? count / 2 : count;
                openIndefinite++;
            }
            else
            {
                if (argument > int.MaxValue)
                    throw new OverflowException($"CBOR {name} too large");
                size = (int)argument;
            }

            buffer = buffer.Slice(length);
            if (size == 0)
                EndItem();
        }

        private ReadOnlySpan<byte> ReadStringBytes(int expectedMajorType, string name)
        {
            var length = ReadHead(buffer, 0, out var majorType, out var argument, out var indefinite);
            if (majorType != expectedMajorType)
                throw Unexpected(name);
            if (!indefinite)
            {
                var result = Slice(buffer, length, argument);
                Consume(length + result.Length);
                return result;
            }

            // Indefinite length: definite-length chunks of the same major type up to a break.
            var chunks = new List<byte>();
            var position = length;
            while (Peek(buffer, position) != 0xff)
            {
                var chunkHead = ReadHead(buffer, position, out var chunkType, out var chunkLength, out var chunkIndefinite);
                if (chunkType != expectedMajorType || chunkIndefinite)
                    throw new FormatException($"Bad chunk in indefinite-length {name}");
                var chunk = Slice(buffer, position + chunkHead, chunkLength);
                chunks.AddRange(chunk.ToArray());
                position += chunkHead + chunk.Length;
            }

            Consume(position + 1);
            return chunks.ToArray();
        }

        private void SkipSemanticTags(bool keepDecimalFraction)
        {
            while (true)
            {
                if (buffer.IsEmpty)
                    throw new FormatException("Unexpected end of CBOR data");
                if (buffer[0] >> 5 != 6)
                    return;
                var length = ReadHead(buffer, 0, out _, out var tag, out _);
                if (keepDecimalFraction && tag == 4 && buffer.Length > length && buffer[length] >> 5 == 4)
                    return;
                buffer = buffer.Slice(length);
            }
        }

        private void Consume(int length)
        {
            buffer = buffer.Slice(length);
            EndItem();
        }

        /// <summary>
        /// After a whole item, a break byte can only close the innermost open indefinite-length
        /// map or array, so it is read here.
        /// </summary>
        private void EndItem()
        {
            while (openIndefinite > 0 && !buffer.IsEmpty && buffer[0] == 0xff)
            {
                buffer = buffer.Slice(1);
                openIndefinite--;
            }
        }

        private FormatException Unexpected(string expected)
        {
            return new FormatException($"Expected CBOR {expected}, found initial byte 0x{buffer[0]:X2}");
        }

        private static byte Peek(ReadOnlySpan<byte> data, int position)
        {
            if (position >= data.Length)
                throw new FormatException("Unexpected end of CBOR data");
            return data[position];
        }

        private static ReadOnlySpan<byte> Slice(ReadOnlySpan<byte> data, int start, ulong length)
        {
            if (length > (ulong)(data.Length - start))
                throw new FormatException("Unexpected end of CBOR data");
            return data.Slice(start, (int)length);
        }

        /// <summary>
        /// Decodes the head at position: major type, argument (the raw bits for floats) and
        /// whether the length is indefinite. Returns the head's length in bytes.
        /// </summary>
        private static int ReadHead(ReadOnlySpan<byte> data, int position, out int majorType, out ulong argument, out bool indefinite)
        {
            var initialByte = Peek(data, position);
            majorType = initialByte >> 5;
            var additionalInformation = initialByte & 0x1f;
            indefinite = false;
            switch (additionalInformation)
            {
                case < 24:
                    argument = (ulong)additionalInformation;
                    return 1;
                case 24:
                    argument = Slice(data, position + 1, 1)[0];
                    return 2;
                case 25:
                    argument = BinaryPrimitives.ReadUInt16BigEndian(Slice(data, position + 1, 2));
                    return 3;
                case 26:
                    argument = BinaryPrimitives.ReadUInt32BigEndian(Slice(data, position + 1, 4));
                    return 5;
                case 27:
                    argument = BinaryPrimitives.ReadUInt64BigEndian(Slice(data, position + 1, 8));
                    return 9;
                case 31 when majorType >= 2 && majorType <= 5:
                    argument = 0;
                    indefinite = true;
                    return 1;
                default:
                    throw new FormatException($"Malformed CBOR initial byte 0x{initialByte:X2}");
            }
        }

        /// <summary>
        /// Returns the position just after the whole item starting at position.
        /// </summary>
        private static int SkipItem(ReadOnlySpan<byte> data, int position, int depth)
        {
            if (depth > MaxDepth)
                throw new FormatException("CBOR nested too deeply");
            var length = ReadHead(data, position, out var majorType, out var argument, out var indefinite);
            position += length;
            switch (majorType)
            {
                case 2:
                case 3:
                    if (!indefinite)
                        return position + Slice(data, position, argument).Length;
                    while (Peek(data, position) != 0xff)
                    {
                        var chunkHead = ReadHead(data, position, out var chunkType, out var chunkLength, out var chunkIndefinite);
                        if (chunkType != majorType || chunkIndefinite)
                            throw new FormatException("Bad chunk in indefinite-length string");
                        position += chunkHead + Slice(data, position + chunkHead, chunkLength).Length;
                    }

                    return position + 1;
                case 4:
                case 5:
                    if (indefinite)
                    {
                        while (Peek(data, position) != 0xff)
                            position = SkipItem(data, position, depth + 1);
                        return position + 1;
                    }

                    var count = majorType == 5 ? argument * 2 : argument;
                    for (ulong i = 0; i < count; i++)
                        position = SkipItem(data, position, depth + 1);
                    return position;
                case 6:
                    return SkipItem(data, position, depth + 1);
                default:
                    return position;
            }
        }
    }
}
