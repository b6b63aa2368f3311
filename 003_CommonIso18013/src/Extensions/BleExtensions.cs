/*
 * Sends a byte buffer over Bluetooth Low Energy in chunks that fit the link's MTU, from either a
 * client or a server. Each chunk starts with one flag byte: 0x01 means more follow and 0x00 marks
 * the last chunk. The receiver joins the chunk bodies in order. The two overloads run the same
 * loop. The client writes without response, and the server sends notifications. A set cancellation
 * token is checked after each write and stops the loop with TaskCanceledException.
 */
using Common.Iso18013.Bluetooth;
using Common.Iso18013.Util;
using System.Diagnostics;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
namespace Common.Iso18013.Extensions
{
    public static class BleExtensions
    {
        public static async Task IsoChunkedWriteAsync(this IBleClient bleClient, Guid characteristic, byte[] data, CancellationToken? cancellationToken = null)
        {
            Trace.WriteLine($"IsoChunkedWriteAsync {characteristic} MTU={bleClient.Mtu}");

            // The MTU is capped at 515 and then reduced by 3 bytes of ATT overhead. For example,
            // an MTU of 185 gives 182 usable bytes, of which 181 carry data after the flag byte.
            var mtu = Math.Min(bleClient.Mtu, 515) - 3; // The Mtu that is specified for Iso Protocol
            var dataSize = mtu - 1; // 1 byte for control flag
            // Rounds up so that a partial tail still gets its own chunk. For example, 400 bytes at
            // 181 per chunk gives 3 chunks of 181, 181 and 38 bytes. An empty buffer gives 0
            // chunks and nothing is written.
            var totalChunks = (int)System.Math.Ceiling((double)data.Length / (double)dataSize);

            // Write chunks until we're out of data
            for (var i = 0; i < totalChunks; i++)
            {
                // Prepend a flag to indicate the last chunk
                var chunkValues = data
                    .Skip(i * dataSize)
                    .Take(dataSize);
                // Only the final chunk, where i equals totalChunks - 1, gets the 0x00 flag. A
                // one-chunk message therefore starts with 0x00.
                var sendValues = new byte[] { i == totalChunks - 1 ? (byte)0x00 : (byte)0x01 }
                    .Concat(chunkValues)
                    .ToArray();

                Trace.WriteLine($"IsoChunkedWriteAsync - Chunk {i + 1}/{totalChunks} {HexUtil.BytesAsString(sendValues)}");

                await bleClient.WriteWithoutResponseAsync(characteristic, sendValues);
                // Cancellation is checked only after the current chunk has been written, so the
                // chunk in flight is always sent first.
                if (cancellationToken.HasValue && cancellationToken.Value.IsCancellationRequested && i < totalChunks)
                {
                    Trace.WriteLine($"IsoChunkedWriteAsync Cancellation");
                    throw new TaskCanceledException();
                }
            }

            Trace.WriteLine($"IsoChunkedWriteAsync Complete");
        }

        /// <summary>
        /// Matches the client overload, except that each chunk goes out as a notification on the
        /// given characteristic.
        /// </summary>
        public static async Task IsoChunkedWriteAsync(this IBleServer bleServer, Guid characteristic, byte[] data, CancellationToken? cancellationToken = null)
        {
            Trace.WriteLine($"IsoChunkedWriteAsync {characteristic} MTU={bleServer.Mtu}");

            var mtu = Math.Min(bleServer.Mtu, 515) - 3; // The Mtu that is specified for Iso Protocol
            var dataSize = mtu - 1; // 1 byte for control flag
            var totalChunks = (int)System.Math.Ceiling((double)data.Length / (double)dataSize);

            // Write chunks until we're out of data
            for (var i = 0; i < totalChunks; i++)
            {
                // Prepend a flag to indicate the last chunk
                var chunkValues = data
                    .Skip(i * dataSize)
                    .Take(dataSize);
                var sendValues = new byte[] { i == totalChunks - 1 ? (byte)0x00 : (byte)0x01 }
                    .Concat(chunkValues)
                    .ToArray();

                Trace.WriteLine($"IsoChunkedWriteAsync - Chunk {i + 1}/{totalChunks} {HexUtil.BytesAsString(sendValues)}");

                await bleServer.WriteWithNotifyAsync(characteristic, sendValues);
                if (cancellationToken.HasValue && cancellationToken.Value.IsCancellationRequested && i < totalChunks)
                {
                    Trace.WriteLine($"IsoChunkedWriteAsync Cancellation");
                    throw new TaskCanceledException();
                }
            }

            Trace.WriteLine($"IsoChunkedWriteAsync Complete");
        }
    }
}
