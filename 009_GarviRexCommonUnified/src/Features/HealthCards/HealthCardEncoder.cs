/*
 * Converts health card tokens between forms. It translates between URL-safe and standard Base64,
 * and maps each character to a two-digit pair and back for a numeric encoding. It also pulls the
 * JSON header from a dot-separated token, and inflates the raw-DEFLATE payload segment into a
 * UTF-8 string.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Newtonsoft.Json;

namespace GarviRex.Common.Unified.Features.HealthCards;

public static class HealthCardEncoder
{
    private static readonly int baseChar = 45;

    public static byte[] DecodeUrlBase64(string s)
    {
        // Pads to the next multiple of four. For example, a length of 6 gives 4*((6+3)/4)=8, so
        // two '=' are added. A length of 4k+1 still makes FromBase64String throw.
        s = s.Replace('-', '+').Replace('_', '/').PadRight(4 * ((s.Length + 3) / 4), '=');
        return Convert.FromBase64String(s);
    }

    public static string EncodeUrlBase64(byte[] bytes)
    {
        return Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_').Replace("=", string.Empty);
    }

    public static string TokenToNumeric(string token)
    {
        var sb = new StringBuilder();
        for (var i = 0; i < token.Length; i++)
        {
            // Offsets each character by 45, so '-' becomes "00", 'A' becomes "20" and 'z' becomes
            // "77". A character below '-' yields a negative such as "-2".
            var n = token[i] - baseChar;
            sb.Append(n.ToString().PadLeft(2, '0'));
        }

        return sb.ToString();
    }

    public static string NumericToToken(string numeric)
    {
        var sb = new StringBuilder();
        // Reads digit pairs, so "0020" becomes "-A". A trailing odd digit is ignored, and
        // non-digits throw.
        for (var i = 0; i < numeric.Length - 1; i += 2)
        {
            var c = (char)(int.Parse(numeric.Substring(i, 2)) + baseChar);
            sb.Append(c);
        }

        return sb.ToString();
    }

    public static JwsKey GetJwkHeaderFromToken(string token)
    {
        // The split runs outside the try, so a null token throws instead of returning null.
        var tokenParts = token.Split('.');
        try
        {
            var headerBytes = DecodeUrlBase64(tokenParts[0]);
            return JsonConvert.DeserializeObject<JwsKey>(Encoding.UTF8.GetString(headerBytes));
        }
        catch
        {
            return null;
        }
    }

    public static string TokenToDto(string token)
    {
        // The second segment is inflated regardless of the header's zip value.
        var stream = new MemoryStream(DecodeUrlBase64(token.Split('.')[1])) { Position = 0 };
        var decompressor = new DeflateStream(stream, CompressionMode.Decompress);

        var destination = new MemoryStream();
        decompressor.CopyTo(destination);
        decompressor.Flush();

        var output = destination.ToArray();

        return Encoding.UTF8.GetString(output);
    }
}
