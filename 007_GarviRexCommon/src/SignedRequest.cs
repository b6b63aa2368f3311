/*
 * Carries JSON meant for a resource, signed over a SHA-256 hash of its content; Nonce and Created
 * get fresh values for each instance.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace GarviRex.Common {

    public class SignedRequest<T> : ISignedRequest {
        public Guid Nonce { get; set; } = Guid.NewGuid();
        public DateTimeOffset Created { get; set; } = DateTimeOffset.UtcNow;
        public string PublicKey { get; set; }
        public string Json { get; set; }
        public string IntendedResource { get; set; }
        public string SignatureBase64 { get; set; }

        public byte[] GetContentHash()
        {
            // BinaryWriter writes each string in UTF-8 with a length prefix, then 16 nonce bytes
            // and 8 tick bytes. A verifier must hash the same four fields in this order, and a
            // null Json or IntendedResource throws.
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream)) {
                writer.Write(Json);
                writer.Write(IntendedResource);
                writer.Write(Nonce.ToByteArray());
                writer.Write(Created.Ticks);
                writer.Flush();
                stream.Position = 0;

                using (var shaAlg = SHA256.Create()) {
                    return shaAlg.ComputeHash(stream);
                }
            }
        }

        /// <summary>
        /// Changing Json, IntendedResource, Nonce or Created after signing leaves the stored
        /// signature out of step with the hash; PublicKey is not part of the hash.
        /// </summary>
        public void Sign(Func<byte[], byte[]> signBytes)
        {
            var contentToSign = GetContentHash();
            var contentSigned = signBytes(contentToSign);
            this.SignatureBase64 = Convert.ToBase64String(contentSigned);
        }
    }
}
