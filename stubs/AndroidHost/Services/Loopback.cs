// Part of the host's Bluetooth and NFC stand-ins: two hosts on one machine reach each other over
// TCP on 127.0.0.1, in frames of [kind: 1 byte][id: 16-byte Guid][length: 4 bytes big-endian][data].
using System;
using System.Buffers.Binary;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace GarviRex.AndroidHost.Services
{
    static class Loopback
    {
        /// <summary>
        /// The "NFC field" a reading host opens and presenting hosts come into (the host's
        /// --nfc-port option; both hosts of one presentation use the same).
        /// </summary>
        public static int NfcPort { get; set; } = 18013;

        /// <summary>
        /// The port a GATT service with this UUID is "advertised" on: the UUID, which the two sides
        /// share through the device engagement, picks one of 20000-39999.
        /// </summary>
        public static int PortFor(Guid service) =>
            20000 + BinaryPrimitives.ReadUInt16BigEndian(SHA256.HashData(service.ToByteArray())) % 20000;

        public sealed class Frame
        {
            public byte Kind;
            public Guid Id;
            public byte[] Data;
        }

        public static async Task WriteFrame(Stream stream, SemaphoreSlim gate, byte kind, Guid id, byte[] data)
        {
            data ??= Array.Empty<byte>();
            var frame = new byte[21 + data.Length];
            frame[0] = kind;
            id.ToByteArray().CopyTo(frame, 1);
            BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(17), data.Length);
            data.CopyTo(frame, 21);
            await gate.WaitAsync();
            try
            {
                await stream.WriteAsync(frame);
                await stream.FlushAsync();
            }
            finally
            {
                gate.Release();
            }
        }

        /// <summary>The next frame, or null when the other side has gone.</summary>
        public static async Task<Frame> ReadFrame(Stream stream)
        {
            var header = new byte[21];
            if (!await ReadExactly(stream, header))
                return null;
            var data = new byte[BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(17))];
            if (!await ReadExactly(stream, data))
                return null;
            return new Frame { Kind = header[0], Id = new Guid(header.AsSpan(1, 16)), Data = data };
        }

        static async Task<bool> ReadExactly(Stream stream, byte[] buffer)
        {
            try
            {
                await stream.ReadExactlyAsync(buffer);
                return true;
            }
            catch (Exception ex) when (ex is EndOfStreamException || ex is IOException || ex is ObjectDisposedException)
            {
                return false;
            }
        }
    }
}
