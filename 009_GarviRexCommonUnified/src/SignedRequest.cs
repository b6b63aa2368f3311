/*
 * Signs a request by hashing its content and passing the hash to a signer. GetContentHash writes
 * Json, IntendedResource, the nonce bytes and the Created ticks into a stream in that fixed order
 * and takes its SHA-256. Sign passes that hash to a caller-supplied signer and stores the result
 * as base64.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace GarviRex.Common.Unified
{
    public class SignedRequest<T>
      : ISignedRequest
    {
        public Guid Nonce { get; set; } = Guid.NewGuid();

        public DateTimeOffset Created { get; set; } = DateTimeOffset.UtcNow;


        public string PublicKey { get; set; }
        public string Json { get; set; }
        public string IntendedResource { get; set; }

        public string SignatureBase64 { get; set; }
        public string UnprotectedJson { get; set; }

        public byte[] GetContentHash()
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var binaryWriter = new BinaryWriter(memoryStream))
                {
                    // BinaryWriter length-prefixes each string and throws on null, so Json and
                    // IntendedResource must be set. PublicKey, SignatureBase64 and UnprotectedJson
                    // are not part of the hash.
                    binaryWriter.Write(Json);
                    binaryWriter.Write(IntendedResource);
                    binaryWriter.Write(Nonce.ToByteArray());
                    binaryWriter.Write(Created.Ticks);
                    binaryWriter.Flush();
                    // Rewinds the stream so the hash reads the bytes just written rather than
                    // starting at the end.
                    memoryStream.Position = 0;
                    using (var sha256 = SHA256.Create())
                    {
                        return sha256.ComputeHash(memoryStream);
                    }
                }
            }
        }

        public void Sign(Func<byte[], byte[]> signBytes)
        {
            var dataToSign = GetContentHash();
            var result = signBytes(dataToSign);
            SignatureBase64 = Convert.ToBase64String(result);
        }
    }
}
