/*
 * Converts health card tokens between text forms and reads their parts. A token is split on '.'.
 * GetJwkHeaderFromToken base64url-decodes the first part as a JwsKey. TokenToDto base64url-decodes
 * the second part and inflates it as raw DEFLATE into a UTF-8 JSON string. TokenToNumeric and
 * NumericToToken map each character to and from two digits offset by baseChar.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GarviRex.Common.Features.HealthCards
{
    public static class HealthCardEncoder
    {
        private static readonly int baseChar = 45;

        public static byte[] DecodeUrlBase64(string s)
        {
            // Restores standard base64 characters and pads with '=' to a multiple of four, so 6
            // characters become 8.
            s = s.Replace('-', '+').Replace('_', '/').PadRight(4 * ((s.Length + 3) / 4), '=');
            return Convert.FromBase64String(s);
        }

        public static string EncodeUrlBase64(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_').Replace("=", string.Empty);
        }

        public static string TokenToNumeric(string token)
        {
            StringBuilder sb = new StringBuilder();
            for (int counter = 0; counter < token.Length; counter++)
            {
                var ascii = (int)token[counter];
                var asciiOffset = ascii - baseChar;
                // Each character becomes its code minus 45 as two digits: 'A' (65) gives "20", '.'
                // (46) gives "01". Only codes 45 to 144 give exactly two digits.
                sb.Append(asciiOffset.ToString().PadLeft(2, '0'));
            }
            return sb.ToString();
        }

        public static string NumericToToken(string numeric)
        {
            StringBuilder sb = new StringBuilder();
            // Digits are read in pairs, so "2001" gives "A."; an odd trailing digit is dropped.
            for (int counter = 0; counter < numeric.Length - 1; counter += 2)
            {
                var ascii = int.Parse(numeric.Substring(counter, 2));
                var asciiText = (char)(ascii + baseChar);
                sb.Append(asciiText);
            }
            return sb.ToString();
        }

        public static JwsKey GetJwkHeaderFromToken(string token)
        {

            string[] parts = token.Split('.');

            try
            {
                string header = parts[0];
                byte[] headerBytes = DecodeUrlBase64(header);
                JwsKey key = JsonConvert.DeserializeObject<JwsKey>(Encoding.UTF8.GetString(headerBytes));
                return key;
            }
            catch (Exception e)
            {
                // Bad base64 or JSON yields null rather than an exception.
                return null;
            }

        }

        public static string TokenToDto(string token)
        {
            string[] parts = token.Split('.');
            // No catch here: a token without '.' throws IndexOutOfRangeException.
            string payload = parts[1];
            byte[] compressedBytes = DecodeUrlBase64(payload);

            MemoryStream compressedStream = new MemoryStream(compressedBytes) { Position = 0 };
            DeflateStream gzip = new DeflateStream(compressedStream, CompressionMode.Decompress);

            MemoryStream resultStream = new MemoryStream();
            gzip.CopyTo(resultStream);
            gzip.Flush();

            byte[] result = resultStream.ToArray();
            return Encoding.UTF8.GetString(result);
        }
    }

    public class JwsKey
    {
        public string zip { get; set; }
        public string alg { get; set; }
        public string kid { get; set; }
    }
}
