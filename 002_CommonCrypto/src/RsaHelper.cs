/*
 * Handles 2048-bit RSA keys held either as XML strings or in certificates of the current user's
 * personal store, and uses them to sign and verify SHA-256 hashes with PKCS#1 padding and to seal
 * and open data. Sealing is hybrid: EncryptWithRsa draws a fresh AES key, IV and HMAC key, wraps
 * both keys with RSA-OAEP, encrypts the length-prefixed data with AES-CBC and appends an
 * HMAC-SHA256 of IV and ciphertext. DecryptWithRsa reverses these steps and returns null when the
 * wrapped keys or the HMAC do not check out. Every Encrypt and Decrypt entry point loads a key, by
 * XML through SetRsaDefaults or by thumbprint, then hands off to one of these two.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using WinRTCrypto = PCLCrypto.WinRTCrypto;
using static Common.Crypto.AesConstants;
using static Common.Crypto.HmacConstants;
using static Common.Crypto.RsaConstants;

namespace Common.Crypto
{
	// Do not reference "AsymmetricKeyAlgorithmProvider" or "CryptographicKey" directly. This will reference native win 8 in a way that completely breaks things.
	public static class RsaHelper
	{
		/// <summary>
		/// 256 bytes: the size of one RSA block, and so of the wrapped keys at the start of every
		/// sealed message.
		/// </summary>
		private const int RsaKeySizeInBytes = RsaKeySize / 8;
		private const int AesKeySizeInBytes = AesKeyLength / 8;
		/// <summary>
		/// 272: the 16-byte IV follows the 256-byte RSA block, so the AES ciphertext starts at this
		/// offset.
		/// </summary>
		private const int StartOfAesCypherText = RsaKeySizeInBytes + IvLength;

		public static string CreateNewKeyPair()
		{
			// Up to three attempts swallow a CryptographicException after tracing it; the fourth
			// call below is unguarded, so its exception reaches the caller.
			for (int i = 0; i < 3; i++)
			{
				try
				{
					return NewKeyPair();
				}
				catch (CryptographicException e)
				{
					System.Diagnostics.Trace.WriteLine(e);
					// try again
				}
			}

			// Give it one last go, as the error message is not helpful
			return NewKeyPair();
		}

		public static string GetPublicKey(string xmlRsaKey)
		{
			using (var rsa = RSA.Create())
			{
				SetRsaDefaults(xmlRsaKey, rsa);
				// Exports only modulus and exponent, so the private XML from CreateNewKeyPair
				// becomes a public-only key string.
				return rsa.ToXmlString(includePrivateParameters: false);
			}
		}

		public static byte[] SignHash(string xmlRsaKey, byte[] hashToSign)
		{
			using (var rsa = RSA.Create())
			{
				SetRsaDefaults(xmlRsaKey, rsa);
				return rsa.SignHash(hashToSign, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			}
		}

		public static byte[] SignHashByThumbprint(string certificateThumbprint, byte[] hashToSign)
		{
			// The thumbprint methods search the current user's personal store, include expired or
			// untrusted certificates because validOnly is false, throw when nothing matches and
			// use the first match.
			using (var myStore = new X509Store(StoreName.My, StoreLocation.CurrentUser))
			{
				myStore.Open(OpenFlags.ReadOnly);
				var certCollection = myStore.Certificates.Find(
					X509FindType.FindByThumbprint,
					certificateThumbprint,
					validOnly: false);

				if (certCollection.Count == 0)
					throw new Exception("No cert found");

				// The RSA private key is read through GetRSAPrivateKey, which serves both legacy CSP
				// and CNG providers.
				using (var certificate = certCollection[0])
				using (var rsa = certificate.GetRSAPrivateKey())
					return rsa.SignHash(hashToSign, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			}
		}

		public static bool VerifyHash(string xmlRsaKey, byte[] hashValue, byte[] signature)
		{
			using (var rsa = RSA.Create())
			{
				SetRsaDefaults(xmlRsaKey, rsa);
				return rsa.VerifyHash(hashValue, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			}
		}

		public static byte[] EncryptByThumbprint(string certificateThumbprint, byte[] data)
		{
			using (var myStore = new X509Store(StoreName.My, StoreLocation.CurrentUser))
			{
				myStore.Open(OpenFlags.ReadOnly);
				var certCollection = myStore.Certificates.Find(
					X509FindType.FindByThumbprint,
					certificateThumbprint,
					validOnly: false);

				if (certCollection.Count == 0)
					throw new Exception("No cert found");

				using (var certificate = certCollection[0])
				{
					// The private key object also carries the public half, which is all RSA-OAEP
					// encryption uses.
					using var rsa = certificate.GetRSAPrivateKey();
					return EncryptWithRsa(data, rsa);
				}
			}
		}

		public static byte[] EncryptByThumbprintWithRSA(string certificateThumbprint, byte[] data)
		{
			using (var myStore = new X509Store(StoreName.My, StoreLocation.CurrentUser))
			{
				myStore.Open(OpenFlags.ReadOnly);
				var certCollection = myStore.Certificates.Find(
					X509FindType.FindByThumbprint,
					certificateThumbprint,
					false);

				if (certCollection.Count == 0)
					throw new Exception("No cert found");

				using (var certificate = certCollection[0])
					return EncryptWithRsa(data, certificate.PrivateKey as RSA);
			}
		}

		public static byte[] Encrypt(string xmlRsaKey, byte[] data)
		{
			using (var rsa = RSA.Create())
			{
				SetRsaDefaults(xmlRsaKey, rsa);
				return EncryptWithRsa(data, rsa);
			}
		}

		public static byte[] DecryptByThumbprint(string certificateThumbprint, byte[] data)
		{
			using (var myStore = new X509Store(StoreName.My, StoreLocation.CurrentUser))
			{
				myStore.Open(OpenFlags.ReadOnly);
				var certCollection = myStore.Certificates.Find(
					X509FindType.FindByThumbprint,
					certificateThumbprint,
					validOnly: false);

				if (certCollection.Count == 0)
					throw new Exception("No cert found");

				using (var certificate = certCollection[0])
				{
					using var rsa = certificate.GetRSAPrivateKey();
					return DecryptWithRsa(data, rsa);
				}
			}
		}

		public static byte[] DecryptByThumbprintWithRsa(string certificateThumbprint, byte[] data)
		{
			using (var myStore = new X509Store(StoreName.My, StoreLocation.CurrentUser))
			{
				myStore.Open(OpenFlags.ReadOnly);
				var certCollection = myStore.Certificates.Find(
					X509FindType.FindByThumbprint,
					certificateThumbprint,
					false);

				if (certCollection.Count == 0)
					throw new Exception("No cert found");

				using (var certificate = certCollection[0])
					return DecryptWithRsa(data, certificate.PrivateKey as RSA);
			}
		}

		public static byte[] Decrypt(string xmlRsaKey, byte[] data)
		{
			using (var rsa = RSA.Create())
			{
				SetRsaDefaults(xmlRsaKey, rsa);
				return DecryptWithRsa(data, rsa);
			}
		}

		private static byte[] DecryptWithRsa(byte[] data, RSA rsa)
		{
			// 320 bytes: RSA block 256, IV 16, at least one AES block 16 and the 32-byte HMAC;
			// anything shorter cannot be a sealed message and yields null. Otherwise the
			// ciphertext size is what remains after RSA block, HMAC share (subtracted as
			// AesKeySizeInBytes, equal to HmacLength at 32) and IV, so an 816-byte message gives
			// 816 - 256 - 32 - 16 = 512.
			const int smallestValidDataLength = RsaKeySizeInBytes + IvLength + AesBlockSize + HmacLength;
			if (data.Length < smallestValidDataLength)
				return null;
			// see format note in EncryptWithRsa
			var aesCyphertextSize = data.Length - RsaKeySizeInBytes - AesKeySizeInBytes - AesBlockSize;
			using (var aes = Aes.Create())
			{
				SetAesDefaults(aes);

				// get rsa key material
				var encryptedKeyMaterial = new byte[RsaKeySizeInBytes];
				Array.Copy(data, 0, encryptedKeyMaterial, 0, RsaKeySizeInBytes);

				// get aes key material
				byte[] keyMaterial;
				try
				{
#pragma warning disable SYSLIB0021 // warning SYSLIB0021: 'RSA.Decrypt(byte[], RSAEncryptionPadding)' is obsolete: 'RSA encryption and decryption need implicit length information, use Encrypt/TryEncrypt or Decrypt/TryDecrypt instead.' (https://aka.ms/dotnet-warnings/SYSLIB0021)
					// Unwraps the 64 bytes of key material; OAEP decoding fails unless this key
					// pairs with the one used to encrypt.
					keyMaterial = rsa.Decrypt(encryptedKeyMaterial, RSAEncryptionPadding.OaepSHA1);
#pragma warning restore SYSLIB0021 // warning SYSLIB0021: 'RSA.Decrypt(byte[], RSAEncryptionPadding)' is obsolete: 'RSA encryption and decryption need implicit length information, use Encrypt/TryEncrypt or Decrypt/TryDecrypt instead.' (https://aka.ms/dotnet-warnings/SYSLIB0021)
				}
				catch (CryptographicException e) when (e.Message == "Error occurred while decoding OAEP padding.")
				{
					// Only a CryptographicException carrying exactly this message becomes null;
					// any other exception from Decrypt reaches the caller.
					return null;
				}

				var aesEncryptionKey = new byte[AesKeySizeInBytes];
				var aesIv = new byte[AesBlockSize];
				var hmacKey = new byte[AesKeySizeInBytes];
				var hmac = new byte[AesKeySizeInBytes];

				// The first 32 bytes of key material are the AES key and the next 32 the HMAC key,
				// the order EncryptWithRsa packs them in.
				Array.Copy(keyMaterial, 0, aesEncryptionKey, 0, AesKeySizeInBytes);
				Array.Copy(keyMaterial, AesKeySizeInBytes, hmacKey, 0, AesKeySizeInBytes);

				Array.Copy(data, RsaKeySizeInBytes, aesIv, 0, AesBlockSize);
				// The HMAC sits right after the ciphertext and runs to the end: offset 256 + 512 +
				// 16 = 784 for an 816-byte message.
				Array.Copy(data, RsaKeySizeInBytes + aesCyphertextSize + AesBlockSize, hmac, 0, HmacLength);

				byte[] hmacCalc;

				using (var hmacCalculator = new HMACSHA256(hmacKey))
				{
					hmacCalc = hmacCalculator.ComputeHash(data, RsaKeySizeInBytes, AesBlockSize + aesCyphertextSize);
					// Both the computed and the stored HMAC are hashed once more with the same
					// key; equal inputs give equal outputs, so the loop compares these 32-byte
					// second-round values.
					hmacCalc = hmacCalculator.ComputeHash(hmacCalc);

					hmac = hmacCalculator.ComputeHash(hmac);
				}

				// Any differing byte rejects the whole message with null before AES decryption
				// starts, so altered IV or ciphertext is never decrypted.
				for (var i = 0; i < AesKeySizeInBytes; i++)
				{
					if (hmacCalc[i] != hmac[i])
					{
						return null;
					}
				}

				aes.IV = aesIv;
				aes.Key = aesEncryptionKey;
				return AesDecryptLengthPrefixedCypherTextToBuffer(data, aes, StartOfAesCypherText, aesCyphertextSize);
			}
		}

		private static string NewKeyPair()
		{
			// Generates the pair through PCLCrypto, then copies its private parameters into a
			// platform RSA object just to export them as XML with the private parameters included.
			var kat = WinRTCrypto.AsymmetricKeyAlgorithmProvider.OpenAlgorithm(PCLCrypto.AsymmetricAlgorithm.RsaPkcs1);
			var key = kat.CreateKeyPair(RsaKeySize);
			var rsaParams = PCLCrypto.WinRTExtensions.ExportParameters(key, true);

			var rsa = RSA.Create();
			rsa.ImportParameters(new System.Security.Cryptography.RSAParameters
			{
				D = rsaParams.D,
				DP = rsaParams.DP,
				DQ = rsaParams.DQ,
				Exponent = rsaParams.Exponent,
				InverseQ = rsaParams.InverseQ,
				Modulus = rsaParams.Modulus,
				P = rsaParams.P,
				Q = rsaParams.Q,
			});

			return rsa.ToXmlString(includePrivateParameters: true);
		}

		private static byte[] EncryptWithRsa(byte[] data, RSA rsa)
		{
			// ORDER				         Size                             Padded Size                            					Description
			// ============================= ================================ ==================================================== 	====================
			// RSA CYPHERTEXT				 RsaKeySizeInBytes = 2048 / 8     N/A							                        RSA Optimal Aysmmetric encryption padding of AES + HMAC keys.														
			//     \-1. AESKEY               AesKeySizeInBytes = 256 / 8      N/A                                                  key for encrypting data with aes. data encrypted in CBC mode
			//     \-2. HMACKEY              AesKeySizeInBytes = 256 / 8      N/A                                                  key for hmac of data.
			//
			// AES IV                        AesBlockSize = 16                									N/A                                  Used for CBC of AES
			//
			// AES CYPHERTEXT LENGTH         IntegerByteSize = sizeof(int32)  AesBlockSize - (IntegerByteSize % AesBlockSize) 		Length as Int32
			// AES CYPHERTEXT                Array                            AesBlockSize - (IntegerByteSize % AesBlockSize) 		The User's data encrypted with AES in CBC mode.
			//
			// HMAC                          Array                            HmacLength = 256 / 8                                 The HMAC of the User's data.

			if (rsa.KeySize != RsaKeySize)
				throw new Exception("Invalid RSA key size");

			// Plaintext is a 4-byte length prefix plus the data, rounded up to whole AES blocks
			// because PKCS7 always adds 1 to 16 bytes: 12 bytes of data make 16, which rounds up
			// to 32; 500 bytes make 504, which rounds up to 512.
			var dataLengthInBytes = IntegerByteSize + data.Length;
			var paddedDataLengthInBytes = dataLengthInBytes + (AesBlockSize - (dataLengthInBytes % AesBlockSize));

			// 272 bytes for RSA block and IV, plus padded ciphertext, plus 32 for the HMAC: 816
			// bytes for 500 bytes of data.
			var finalMessage = new byte[StartOfAesCypherText + paddedDataLengthInBytes + HmacLength];

			using (var aes = Aes.Create())
			{
				SetAesDefaults(aes);

				// generate key material to keep with the item
				var aesKey = RandomBytesHelper.GenerateBytes(AesKeySizeInBytes);
				var iv = RandomBytesHelper.GenerateBytes(AesBlockSize);
				var hmacEncryptionKey = RandomBytesHelper.GenerateBytes(AesKeySizeInBytes);

				aes.IV = iv;
				aes.Key = aesKey;

				// declare and populate key material
				var keymaterial = new byte[AesKeySizeInBytes * 2];
				// AES key then HMAC key fill 64 bytes; OAEP with SHA-1 on a 2048-bit key holds up
				// to 214 bytes, so both fit in the one 256-byte RSA block that DecryptWithRsa
				// splits in the same order.
				Array.Copy(aesKey, 0, keymaterial, 0, AesKeySizeInBytes);
				Array.Copy(hmacEncryptionKey, 0, keymaterial, AesKeySizeInBytes, AesKeySizeInBytes);

				// encrypt key material with rsa
				var encryptedRsKey = rsa.Encrypt(keymaterial, RSAEncryptionPadding.OaepSHA1);

				// copy encrypted keymaterial into place
				Array.Copy(encryptedRsKey, 0, finalMessage, 0, encryptedRsKey.Length);

				// copy iv into place
				Array.Copy(iv, 0, finalMessage, RsaKeySizeInBytes, AesBlockSize);

				// encrypt aes data and add to buffer.
				AesEncryptLengthPrefixedCypherTextToBuffer(data, aes, finalMessage, StartOfAesCypherText, paddedDataLengthInBytes);

				// calculate and create hmac
				byte[] hmac;
				using (var hmacEncryptor = new HMACSHA256(hmacEncryptionKey))
				{
					// The HMAC covers IV and ciphertext, the same range DecryptWithRsa recomputes,
					// but not the RSA block.
					hmac = hmacEncryptor.ComputeHash(finalMessage, RsaKeySizeInBytes, AesBlockSize + paddedDataLengthInBytes);
				}

				// write hmac to end of packet
				Array.Copy(hmac, 0, finalMessage, StartOfAesCypherText + paddedDataLengthInBytes, HmacLength);
			}

			return finalMessage;
		}

		private static void SetRsaDefaults(string xmlRsaKey, RSA rsa)
		{
			// Every XML-key method goes through here, so a key of any size but 2048 bits throws
			// before it is used.
			rsa.FromXmlString(xmlRsaKey);
			if (rsa.KeySize != RsaKeySize)
				throw new Exception("Invalid RSA key size");
		}

		private static void SetAesDefaults(Aes aes)
		{
			aes.KeySize = AesKeySizeInBytes * 8;            // KeySize is 256. 
			aes.Mode = CipherMode.CBC;                      // Cypher Block Chaining. 
			aes.Padding = PaddingMode.PKCS7;                // PKCS7 Padding
		}

		/// <summary>
		/// Reads through a CryptoStream over a fixed window of the message that holds only
		/// ciphertext, so PKCS7 padding is stripped while reading; the first Int32 of plaintext
		/// says how many data bytes follow.
		/// </summary>
		private static byte[] AesDecryptLengthPrefixedCypherTextToBuffer(byte[] data, Aes aes, int startOfAesCypherText, int aesCyphertextSize)
		{
			// create decryptor
			using (var decryptor = aes.CreateDecryptor())
			// create stream
			using (var stream = new MemoryStream(data, startOfAesCypherText, aesCyphertextSize))
			// create crypto stream
			using (var cryptoStream = new CryptoStream(stream, decryptor, CryptoStreamMode.Read))
			// create reader
			using (var br = new BinaryReader(cryptoStream))
			{
				// prefix
				var length = br.ReadInt32();

				// ReadBytes returns fewer bytes than asked if the decrypted stream ends early,
				// instead of throwing.
				return br.ReadBytes(length);
			}
		}

		/// <summary>
		/// Writes into a non-expandable MemoryStream over a slice of resultBuffer, so
		/// aesCyphertextSize must hold the length prefix, the data and its PKCS7 padding exactly,
		/// or writing throws.
		/// </summary>
		private static void AesEncryptLengthPrefixedCypherTextToBuffer(byte[] data, Aes aes, byte[] resultBuffer, int startOfAesCypherText, int aesCyphertextSize)
		{
			// create encrypter
			using (var encryptor = aes.CreateEncryptor())
			// create stream
			using (var stream = new MemoryStream(resultBuffer, startOfAesCypherText, aesCyphertextSize))
			// create cryptostream
			using (var cryptoStream = new CryptoStream(stream, encryptor, CryptoStreamMode.Write))
			// craete binary writer
			using (var br = new BinaryWriter(cryptoStream))
			{
				br.Write(data.Length);
				br.Write(data, 0, data.Length);

				br.Flush();
				// Writes the last, PKCS7-padded block into the buffer.
				cryptoStream.FlushFinalBlock();
			}
		}
	}
}
