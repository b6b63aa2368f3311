/*
 * Fills new byte arrays from the platform's cryptographic random generator; a length of zero gives
 * an empty array.
 */
using System.Security.Cryptography;
using static Common.Crypto.RsaConstants;

namespace Common.Crypto
{
	public static class RandomBytesHelper
	{
		public const int StandardKeyLength = RsaKeySize / 32;

		public static byte[] GenerateBytes(int length)
		{
			var ret = new byte[length];

			using (var provider = new RNGCryptoServiceProvider())
			{
				provider.GetBytes(ret);
			}

			return ret;
		}
	}
}
