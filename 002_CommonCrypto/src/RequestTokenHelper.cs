/*
 * Packs an API key, request id, timestamp and device public key into a fixed 500-byte block, seals
 * it with RsaHelper.Encrypt under a server public key and returns it as Base64. The reverse method
 * unseals with a certificate found by thumbprint and reads the fields back in the same order they
 * were written. A failed unseal or a block of the wrong size yields null.
 */
using System;
using System.IO;

namespace Common.Crypto
{
	public static class RequestTokenHelper
	{
		public class ParsedRequestToken
		{
			public string ApiKey { get; }

			public string RequestId { get; }

			public long Timestamp { get; }

			public string UserDevicePublicKey { get; }

			public ParsedRequestToken(string apiKey, string requestId, long timestamp, string userDevicePublicKey)
			{
				ApiKey = apiKey;
				RequestId = requestId;
				Timestamp = timestamp;
				UserDevicePublicKey = userDevicePublicKey;
			}
		}

		public static string EncodeAndEncryptRequestToken(string defaultServerPublicKey, string apiKey, string requestId, long requestTimestamp, string userDevicePublicKey)
		{
			using (var stream = new MemoryStream())
			using (var writer = new BinaryWriter(stream))
			{
				writer.Write(apiKey);
				writer.Write(requestId);
				writer.Write(requestTimestamp);
				writer.Write(userDevicePublicKey);

				// assert data is under 500 bytes.
				if (stream.Length >= 500)
				{
					throw new Exception("we cannot this much info here");
				}

				// insure data is always 500 bytes.
				var padding = 500 - stream.Length;
				// Zero-filling to exactly 500 bytes gives every token the same size; for example
				// 120 bytes of fields get 380 zero bytes, and Encrypt then yields 816 bytes, which
				// is 1088 Base64 characters.
				writer.Write(new byte[padding]);

				var data = stream.ToArray();
				var bytes = RsaHelper.Encrypt(defaultServerPublicKey, data);
				return Convert.ToBase64String(bytes);
			}
		}

		public static ParsedRequestToken DecryptAndDecodeTokenByThumbprint(string defaultServerPrivateKey, string requestToken)
		{
			if (string.IsNullOrWhiteSpace(requestToken))
				return null;

			// Malformed Base64 throws FormatException here instead of returning null.
			var encBytes = Convert.FromBase64String(requestToken);
			var decBytes = RsaHelper.DecryptByThumbprint(defaultServerPrivateKey, encBytes);

			// insure bytes aren't null and are the right length
			if (decBytes == null || decBytes.Length != 500)
				return null;

			using (var readStream = new MemoryStream(decBytes, writable: false))
			using (var reader = new BinaryReader(readStream))
			{
				var apiKey = reader.ReadString();
				var requestId = reader.ReadString();
				var timestamp = reader.ReadInt64();
				var userDevicePublicKey = reader.ReadString();

				return new ParsedRequestToken(apiKey, requestId, timestamp, userDevicePublicKey);
			}
		}
	}
}
