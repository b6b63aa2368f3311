/*
 * Fixed sizes shared by the crypto helpers: the AES block, key and IV, the HMAC output and key,
 * and the RSA key, each in the unit its comment gives.
 */
namespace Common.Crypto
{
	public static class AesConstants
	{
		public const int AesBlockSize = 16; // bytes
		public const int AesKeyLength = 256; // bits

		public const int IvLength = AesBlockSize; // bytes for AES

		public const int IntegerByteSize = sizeof(int);
	}

	public static class HmacConstants
	{
		public const int HmacLength = (256 / 8); // bytes
		public const int HmacKeyLength = (256 / 8); // bytes
	}

	public static class RsaConstants
	{
		public const int RsaKeySize = 2048; // bits
	}
}
