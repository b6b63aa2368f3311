// Stand-in for Dahomey.Cbor (NuGet package, not served here): Dahomey.Cbor.Util.ByteBufferWriter,
// a growable IBufferWriter<byte> whose written bytes are read back through WrittenSpan.
using System;
using System.Buffers;

namespace Dahomey.Cbor.Util
{
    public sealed class ByteBufferWriter : IBufferWriter<byte>, IDisposable
    {
        private byte[] buffer;
        private int written;

        public ByteBufferWriter(int initialCapacity = 256)
        {
            buffer = new byte[Math.Max(initialCapacity, 1)];
        }

        public ReadOnlySpan<byte> WrittenSpan => new ReadOnlySpan<byte>(buffer, 0, written);
        public ReadOnlyMemory<byte> WrittenMemory => new ReadOnlyMemory<byte>(buffer, 0, written);

        public void Advance(int count)
        {
            if (count < 0 || written + count > buffer.Length)
                throw new ArgumentOutOfRangeException(nameof(count));
            written += count;
        }

        public Memory<byte> GetMemory(int sizeHint = 0)
        {
            Ensure(sizeHint);
            return buffer.AsMemory(written);
        }

        public Span<byte> GetSpan(int sizeHint = 0)
        {
            Ensure(sizeHint);
            return buffer.AsSpan(written);
        }

        private void Ensure(int sizeHint)
        {
            if (sizeHint < 1) sizeHint = 1;
            if (buffer.Length - written >= sizeHint) return;
            var newSize = Math.Max(buffer.Length * 2, written + sizeHint);
            Array.Resize(ref buffer, newSize);
        }

        public void Dispose()
        {
            buffer = Array.Empty<byte>();
            written = 0;
        }
    }
}
