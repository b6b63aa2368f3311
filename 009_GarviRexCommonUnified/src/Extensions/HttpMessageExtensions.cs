/*
 * Reads and replaces HTTP message bodies as byte arrays, and reads or adds headers. The
 * Get…BodyBuffer methods read the whole content; the Set…BodyToBuffer methods swap in new
 * ByteArrayContent and carry over only Content-Type, so a caller can read a body, change the bytes
 * and write them back. The Set methods need the message to already have content.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace GarviRex.Common.Unified.Extensions
{
    public static class HttpMessageExtensions
    {
        public static async Task<byte[]> GetResponseBodyBuffer(this HttpResponseMessage response)
        {
            if (response.Content == null)
            {
                // Missing content yields an empty array, never null, so callers can read Length
                // without a null check.
                return new byte[0];
            }
            return await response.Content.ReadAsByteArrayAsync();
        }

        public static async Task<byte[]> GetRequestBodyBuffer(this HttpRequestMessage request)
        {
            if (request.Content == null)
            {
                return new byte[0];
            }
            return await request.Content.ReadAsByteArrayAsync();
        }

        public static void SetResponseBodytoBuffer(this HttpResponseMessage response, byte[] buffer)
        {
            var byteArrayContent = new ByteArrayContent(buffer);
            // Content-Type must be saved before the swap, because the new ByteArrayContent starts
            // with empty headers; any other content header, such as Content-Encoding, is lost. A
            // message without content throws here.
            var contentType = response.Content.Headers.ContentType;
            response.Content = byteArrayContent;
            // Length is set from the buffer so it matches the new bytes rather than the old body.
            response.Content.Headers.ContentLength = buffer.Length;
            response.Content.Headers.ContentType = contentType;
        }

        public static void SetRequestBodytoBuffer(this HttpRequestMessage request, byte[] buffer)
        {
            var byteArrayContent = new ByteArrayContent(buffer);
            var contentType = request.Content.Headers.ContentType;
            request.Content = byteArrayContent;
            request.Content.Headers.ContentLength = buffer.Length;
            request.Content.Headers.ContentType = contentType;
        }

        public static string TryGetHeader(this HttpResponseMessage target, string name)
        {
            IEnumerable<string> headers = null;
            // A null message or header collection, or an absent header, leaves headers null, so
            // the method returns null instead of throwing.
            target?.Headers?.TryGetValues(name, out headers);
            if (headers == null)
            {
                return null;
            }

            // A header sent with several values comes back as one comma-joined string.
            return string.Join(",", headers);
        }

        public static void SetHeader(this HttpRequestMessage target, string name, string value)
        {
            // Headers.Add appends rather than replaces, so a name already present gains another
            // value; content header names such as Content-Type throw here, since they belong on
            // the content.
            target.Headers.Add(name, value);
        }

        public static string TryGetHeader(this HttpRequestMessage target, string name)
        {
            IEnumerable<string> headers = null;
            target?.Headers?.TryGetValues(name, out headers);
            if (headers == null)
            {
                return null;
            }

            return string.Join(",", headers);
        }
    }
}
