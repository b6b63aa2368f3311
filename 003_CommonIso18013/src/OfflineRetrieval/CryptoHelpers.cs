/*
 * Derives key material with HKDF over SHA-256 through BouncyCastle and returns a new array of the
 * requested length, 32 bytes by default.
 */
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace Common.Iso18013.OfflineRetrieval
{
    internal static class CryptoHelpers
    {
        public static byte[] ComputeHkdf(byte[] initialKeyMaterial, byte[] salt, byte[] info, uint length = 32)
        {
            var hmacsha256 = DigestUtilities.GetDigest("SHA-256");
            // The generator applies HMAC with this digest itself, so a plain SHA-256 digest is
            // what it needs here.
            var hdkfGenerator = new HkdfBytesGenerator(hmacsha256);
            var hdkfParameters = new HkdfParameters(initialKeyMaterial, salt, info);
            hdkfGenerator.Init(hdkfParameters);
            var generatedKey = new byte[length];
            hdkfGenerator.GenerateBytes(generatedKey, 0, generatedKey.Length);
            return generatedKey;
        }
    }
}
