// Stand-in for Dahomey.Cbor (NuGet package, not served here): Dahomey.Cbor.Serialization.CborWriter,
// an RFC 8949 CBOR encoder writing into an IBufferWriter<byte>. Integers and lengths use the
// shortest head; a negative size given to WriteBeginMap/WriteBeginArray writes an
// indefinite-length item that the matching WriteEnd closes with a break.
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Text;

namespace Dahomey.Cbor.Serialization
{
    public ref struct CborWriter
    {
        private readonly IBufferWriter<byte> bufferWriter;

        public CborWriter(IBufferWriter<byte> bufferWriter)
        {
            this.bufferWriter = bufferWriter ?? throw new ArgumentNullException(nameof(bufferWriter));
        }

        public void WriteSemanticTag(ulong semanticTag) => WriteHead(6, semanticTag);

        public void WriteNull() => WriteRaw(0xf6);

        public void WriteBoolean(bool value) => WriteRaw(value ? (byte)0xf5 : (byte)0xf4);

        public void WriteByte(byte value) => WriteHead(0, value);

        public void WriteUInt32(uint value) => WriteHead(0, value);

        public void WriteUInt64(ulong value) => WriteHead(0, value);

        public void WriteInt32(int value) => WriteInt64(value);

        public void WriteInt64(long value)
        {
            if (value >= 0)
                WriteHead(0, (ulong)value);
            else
                WriteHead(1, (ulong)(-1 - value));
        }

        public void WriteString(string value)
        {
            if (value == null)
            {
                WriteNull();
                return;
            }

            var length = Encoding.UTF8.GetByteCount(value);
            WriteHead(3, (ulong)length);
            var span = bufferWriter.GetSpan(length);
            Encoding.UTF8.GetBytes(value, span);
            bufferWriter.Advance(length);
        }

        public void WriteByteString(ReadOnlySpan<byte> value)
        {
            WriteHead(2, (ulong)value.Length);
            var span = bufferWriter.GetSpan(value.Length);
            value.CopyTo(span);
            bufferWriter.Advance(value.Length);
        }

        public void WriteBeginMap(int size) => WriteBegin(5, size);

        public void WriteEndMap(int size) => WriteEnd(size);

        public void WriteBeginArray(int size) => WriteBegin(4, size);

        public void WriteEndArray(int size) => WriteEnd(size);

        private void WriteBegin(int majorType, int size)
        {
            if (size < 0)
                WriteRaw((byte)((majorType << 5) | 31));
            else
                WriteHead(majorType, (ulong)size);
        }

        private void WriteEnd(int size)
        {
            if (size < 0)
                WriteRaw(0xff);
        }

        private void WriteRaw(byte value)
        {
            var span = bufferWriter.GetSpan(1);
            span[0] = value;
            bufferWriter.Advance(1);
        }

        private void WriteHead(int majorType, ulong value)
        {
            var span = bufferWriter.GetSpan(9);
            var major = (byte)(majorType << 5);
            int length;
            if (value < 24)
            {
                span[0] = (byte)(major | (byte)value);
                length = 1;
            }
            else if (value <= byte.MaxValue)
            {
                span[0] = (byte)(major | 24);
                span[1] = (byte)value;
                length = 2;
            }
            else if (value <= ushort.MaxValue)
            {
                span[0] = (byte)(major | 25);
                BinaryPrimitives.WriteUInt16BigEndian(span.Slice(1), (ushort)value);
                length = 3;
            }
            else if (value <= uint.MaxValue)
            {
                span[0] = (byte)(major | 26);
                BinaryPrimitives.WriteUInt32BigEndian(span.Slice(1), (uint)value);
                length = 5;
            }
            else
            {
                span[0] = (byte)(major | 27);
                BinaryPrimitives.WriteUInt64BigEndian(span.Slice(1), value);
                length = 9;
            }

            bufferWriter.Advance(length);
        }
    }
}
