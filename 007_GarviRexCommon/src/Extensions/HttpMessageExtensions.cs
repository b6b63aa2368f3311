/*
 * Reads and replaces HTTP request and response bodies as byte arrays, and reads and adds headers.
 * The getters read the whole body and return an empty array when Content is null. The setters put
 * new ByteArrayContent in place of the old content and carry over its Content-Type, so a body can
 * be read, changed and written back. Header reads join several values into one string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace GarviRex.Common.Extensions
{
    public static class HttpMessageExtensions
    {
        /// <summary>
        /// Returns the response body as a byte array.
        /// </summary>
        public static async Task<byte[]> GetResponseBodyBuffer(this HttpResponseMessage response)
        {
            if (response.Content == null) return new byte[0];

            return await response.Content.ReadAsByteArrayAsync();
        }

        public static async Task<byte[]> GetRequestBodyBuffer(this HttpRequestMessage request)
        {
            if (request.Content == null) return new byte[0];

            return await request.Content.ReadAsByteArrayAsync();
        }

        public static void SetResponseBodytoBuffer(this HttpResponseMessage response, byte[] buffer)
        {
            // Unlike the getters, the setter reads response.Content.Headers, so Content must
            // already be set before calling it.
            var content = new ByteArrayContent(buffer);
            // The new ByteArrayContent starts without a Content-Type, so the old one is saved
            // first and copied back after the swap.
            var originalHeaders = response.Content.Headers.ContentType;
            response.Content = content;
            // Content-Length is set to the new size, so a 512-byte buffer gives 512 however long
            // the old body was.
            response.Content.Headers.ContentLength = buffer.Length;
            response.Content.Headers.ContentType = originalHeaders;
        }
        
        public static void SetRequestBodytoBuffer(this HttpRequestMessage request, byte[] buffer)
        {
            var content = new ByteArrayContent(buffer);
            // Same sequence as the response setter: request.Content must not be null, and its
            // Content-Type is saved before the swap and restored after it.
            var originalHeaders = request.Content.Headers.ContentType;
            request.Content = content;
            request.Content.Headers.ContentLength = buffer.Length;
            request.Content.Headers.ContentType = originalHeaders;
        }
        
        public static string TryGetHeader(this HttpResponseMessage target, string name)
        {
            IEnumerable<string> values = null;
            // A null message, or a header that is not present, leaves values null and gives a null
            // result. Several values are joined with commas, so "a" and "b" give "a,b".
            target?.Headers?.TryGetValues(name, out values);
            return values == null ? default : string.Join(",", values);
        }
        
        public static void SetHeader(this HttpRequestMessage target, string name, string value)
        {
            // Add appends instead of replacing. Calling it twice with one name stores two values,
            // and TryGetHeader returns them as "first,second".
            target.Headers.Add(name, value);
        }
        
        public static string TryGetHeader(this HttpRequestMessage target, string name)
        {
            IEnumerable<string> values = null;
            // Same lookup as the response overload: a null request or a missing header gives null.
            target?.Headers?.TryGetValues(name, out values);
            return values == null ? default : string.Join(",", values);
        }
    }
}
