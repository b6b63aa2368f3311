/*
 * Builds a MAC-protected code. The Write overloads append little-endian values to an in-memory
 * buffer. AsBase64String then appends an HMAC-SHA256 over everything written and renders the bytes
 * as Base10 or Base64 URL text, following the mode given at construction.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using GarviRex.Common.Encoders;

namespace GarviRex.Common.Features.VerifyYou
{
    public class MacEncoder : IDisposable
    {
        private readonly byte[] key;
        private readonly EncodeMode encodeMode;
        private readonly MemoryStream outputBuffer;
        private readonly BinaryWriter cleartextWriter;


        public MacEncoder(byte[] key, EncodeMode encodeMode)
        {
            // The key must be exactly 64 bytes, the same length MacDecoder demands.
            if (key.Length != 64) {
                throw new Exception("Expected key to be 64 bytes");
            }
            this.key = key;
            this.encodeMode = encodeMode;
            this.outputBuffer = new MemoryStream();
            this.cleartextWriter = new BinaryWriter(this.outputBuffer, Encoding.UTF8);
        }

        public void Write(UInt16 value)
        {
            this.cleartextWriter.Write(value);
        }

        public void Write(int value)
        {
            this.cleartextWriter.Write(value);
        }

        public void Write(DateTimeOffset value)
        {
            // Stored as 32-bit Unix seconds, so any fraction of a second is dropped.
            var uint32Value = (UInt32)value.ToUnixTimeSeconds();
            this.cleartextWriter.Write(uint32Value);
        }

        public string AsBase64String()
        {
            // FLush anything written to the stream waiting for computing of our MAC
            this.cleartextWriter.Flush();

            // Reset to beginning of stream since we'll be reading from it
            this.outputBuffer.Position = 0;

            byte[] cleartext;
            using(var shaAlg = new HMACSHA256(this.key)) {
                // ComputeHash reads from position 0 to the end and leaves the position there, so
                // the MAC is written after the data.
                var mac = shaAlg.ComputeHash(this.outputBuffer);


                // Write out the computed mac to the end of the buffer
                this.cleartextWriter.Write(mac);
            }
            // Each call appends another MAC over everything already in the buffer, earlier MACs
            // included. Only one call after the four writes of VerifyYouProvider.Encode yields the
            // 44 bytes that MacDecoder accepts.
            cleartext = this.outputBuffer.ToArray();

            switch (this.encodeMode) {
                case EncodeMode.Base10:
                    return Base10Encoder.Encode(cleartext);
                case EncodeMode.Base64:
                    return Base64UrlEncoder.Encode(cleartext);
                default:
                    throw new Exception("Unrecognized encoding setting: "+this.encodeMode.ToString());
            }
        }

        public void Dispose()
        {
            this.cleartextWriter?.Dispose();
            this.outputBuffer?.Dispose();
        }
    }
}
