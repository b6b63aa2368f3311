/*
 * Checks RsaHelper with one key pair made once for the class: an envelope encrypted to the public
 * key decrypts to the same bytes, while a flipped bit or a cut-short envelope decrypts to null; a
 * hash signed with the pair verifies only while unchanged.
 */
using System.Linq;
using System.Text;
using Common.Crypto;
using Xunit;

namespace GarviRex.Tests
{
    // The request/response envelope that every API call rests on (002 RsaHelper).
    public class CryptoEnvelopeTests
    {
        private static readonly string KeyPair = RsaHelper.CreateNewKeyPair();

        [Fact]
        public void EnvelopeRoundTripsAndRejectsTampering()
        {
            var publicKey = RsaHelper.GetPublicKey(KeyPair);
            var data = Encoding.UTF8.GetBytes("{\"email\":\"a@b.c\"}");

            var envelope = RsaHelper.Encrypt(publicKey, data);
            Assert.Equal(data, RsaHelper.Decrypt(KeyPair, envelope));

            var tampered = envelope.ToArray();
            // Index 300 needs an envelope longer than 300 bytes; Decrypt is expected to return
            // null, not throw, for a bad envelope.
            tampered[300] ^= 1;
            Assert.Null(RsaHelper.Decrypt(KeyPair, tampered));
            Assert.Null(RsaHelper.Decrypt(KeyPair, envelope.Take(100).ToArray()));
        }

        [Fact]
        public void SignatureVerifiesOnlyForTheSignedHash()
        {
            var hash = System.Security.Cryptography.SHA256.HashData(Encoding.UTF8.GetBytes("GET /api/v1/license"));
            var signature = RsaHelper.SignHash(KeyPair, hash);
            var publicKey = RsaHelper.GetPublicKey(KeyPair);

            Assert.True(RsaHelper.VerifyHash(publicKey, hash, signature));
            hash[0] ^= 1;
            Assert.False(RsaHelper.VerifyHash(publicKey, hash, signature));
        }
    }
}
