/*
 * Turns an HTTP request or response into one SHA-256 digest. Each method writes selected fields
 * into a memory buffer with a BinaryWriter, adds the length and SHA-256 of the body when a
 * non-empty body is present, and then hashes that whole buffer. The two TryGetHeader extensions
 * supply the header values both methods write. Two parties only get equal digests if they write
 * the same fields in the same order.
 */
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Common.Crypto
{
	public static class HashHelper
	{
		public static async Task<byte[]> ComputeResponseHash(HttpResponseMessage httpResponseMessage)
		{
			using (var memoryStream = new MemoryStream())
			{
				using (var writer = new BinaryWriter(memoryStream, Encoding.UTF8))
				{
					// shared signed stuff
					var statusCode = (int)httpResponseMessage.StatusCode;
					// The status code goes in as a 4-byte Int32, so 200 and 404 give different
					// buffers; strings written below carry BinaryWriter's length prefix, which
					// keeps the boundaries between fields unambiguous.
					writer.Write(statusCode);
					// Header lookup ignores case, so this also finds a header sent as
					// RequestToken; a missing header comes back as null, which
					// BinaryWriter.Write(string) rejects, so the header must be present for
					// hashing to succeed.
					writer.Write(httpResponseMessage.TryGetHeader("requestToken"));

					// request and response dependent stuff
					if (httpResponseMessage.Content != null)
					{
						var content = await httpResponseMessage.Content.ReadAsStreamAsync();
						if (content.Length > 0)
						{
							using (var sha256 = SHA256.Create())
							{
								var contentHash = sha256.ComputeHash(content);
								// Puts the body stream back at its start after hashing has read it
								// to the end.
								content.Position = 0;
								// The 32-byte digest is written after its length, so an empty or
								// absent body adds nothing to the buffer while any body adds 36
								// bytes.
								writer.Write(contentHash.Length);
								writer.Write(contentHash);
							}
						}
					}

					writer.Flush();
					using (var sha256 = SHA256.Create())
					{
						memoryStream.Position = 0;
						var hash = sha256.ComputeHash(memoryStream);
						return hash;
					}
				}
			}
		}

		public static async Task<byte[]> ComputeRequestHash(HttpRequestMessage httpRequestMessage)
		{
			using (var memoryStream = new MemoryStream())
			{
				using (var writer = new BinaryWriter(memoryStream, Encoding.UTF8))
				{
					// shared signed stuff
					var method = httpRequestMessage.Method.Method;
					writer.Write(method);
					// AbsolutePath leaves out host and query string, so two URIs that differ only
					// there give the same digest.
					writer.Write(httpRequestMessage.RequestUri.AbsolutePath);
					writer.Write(httpRequestMessage.TryGetHeader("PacketVersion"));
					writer.Write(httpRequestMessage.TryGetHeader("PublicKeyId"));
					writer.Write(httpRequestMessage.TryGetHeader("RequestToken"));

					// request and response dependent stuff
					if (httpRequestMessage.Content != null)
					{
						var content = await httpRequestMessage.Content.ReadAsStreamAsync();
						if (content.Length > 0)
						{
							using (var sha256 = SHA256.Create())
							{
								var contentHash = sha256.ComputeHash(content);
								writer.Write(contentHash.Length);
								writer.Write(contentHash);
							}
						}
					}

					writer.Flush();
					using (var sha256 = SHA256.Create())
					{
						memoryStream.Position = 0;
						var hash = sha256.ComputeHash(memoryStream);
						return hash;
					}
				}
			}
		}

		internal static string TryGetHeader(this HttpResponseMessage target, string name)
		{
			System.Collections.Generic.IEnumerable<string> value = null;

			// The null-conditional operators and the null start value make a missing message,
			// header collection or header all end in the null return; several values under one
			// name are joined with commas.
			target?.Headers?.TryGetValues(name, out value);
			if (value == null)
				return null;

			return string.Join(",", value);
		}

		internal static string TryGetHeader(this HttpRequestMessage target, string name)
		{
			System.Collections.Generic.IEnumerable<string> value = null;

			target?.Headers?.TryGetValues(name, out value);
			if (value == null)
				return null;

			return string.Join(",", value);
		}
	}
}
