/*
 * Builds a VerifyYou code. Values are written little-endian into an in-memory buffer;
 * AsBase64String then appends an HMAC-SHA256 of everything written and encodes the whole as
 * base-10 digits or base64url, according to the mode given. All writes must come before
 * AsBase64String and in the order MacDecoder and VerifyYouProvider read them back.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Common.Iso18013.Util;
using GarviRex.Common.Unified.Encoders;

namespace GarviRex.Common.Unified.Features.VerifyYou
{
    public class MacEncoder : IDisposable
    {
        private readonly byte[] key;
        private readonly EncodeMode encodeMode;
        private readonly MemoryStream outputBuffer;
        private readonly BinaryWriter cleartextWriter;

        public MacEncoder(byte[] key, EncodeMode encodeMode)
        {
            // This is the same 64-byte key length that MacDecoder checks before verifying.
            if (key.Length != 64)
            {
                throw new Exception("Expected key to be 64 bytes");
            }

            this.key = key;
            this.encodeMode = encodeMode;

            outputBuffer = new MemoryStream();
            cleartextWriter = new BinaryWriter(outputBuffer, Encoding.UTF8);
        }

        public void Write(ushort value)
        {
            cleartextWriter.Write(value);
        }

        public void Write(int value)
        {
            cleartextWriter.Write(value);
        }

        public void Write(DateTimeOffset value)
        {
            // Stores seconds since the Unix epoch in four bytes. The cast keeps only the low 32
            // bits, which the decoder reads back as an unsigned value.
            var ts = (uint)value.ToUnixTimeSeconds();
            cleartextWriter.Write(ts);
        }

        public string AsBase64String()
        {
            cleartextWriter.Flush();

            // Rewinding lets the HMAC cover every byte written. ComputeHash reads the stream to
            // its end, so the MAC written next is appended after the data.
            outputBuffer.Position = 0;

            using (var hmac = new HMACSHA256(key))
            {
                var mac = hmac.ComputeHash(outputBuffer);
                cleartextWriter.Write(mac);
            }

            var asWhole = outputBuffer.ToArray();

            string encoded;
            switch (this.encodeMode)
            {
                case EncodeMode.Base10:
                    encoded = Base10Encoder.Encode(asWhole);
                    break;
                case EncodeMode.Base64:
                    encoded = Base64UrlEncoder.Encode(asWhole);
                    break;
                default:
                    // Any EncodeMode value other than the two handled throws here.
                    throw new Exception("Unrecognized encoding setting: "+encodeMode);
            }

            return encoded;
        }

        public void Dispose()
        {
            cleartextWriter?.Dispose();
            outputBuffer?.Dispose();
        }
    }
}
