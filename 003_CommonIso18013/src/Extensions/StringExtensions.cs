/*
 * Re-encodes text through ISO-8859-1 so characters outside Latin-1 are replaced by that encoding's
 * fallback, and cuts strings to a maximum length.
 */
using System.Text;

namespace Common.Iso18013.Extensions;

public static class StringExtensions
{
    public static string ToLatin1Characters(this string input)
    {
        var dest = Encoding.GetEncoding("ISO-8859-1");
        var src = Encoding.UTF8;
        var srcBytes = src.GetBytes(input);
        var dstBytes = Encoding.Convert(src, dest, srcBytes);
                
        return dest.GetString(dstBytes);
    }

    public static string TruncateTo(this string input, int maxLength)
    {
        // A null input returns null, and strings no longer than maxLength come back unchanged.
        return input?.Length > maxLength ? input.Substring(0, maxLength) : input;
    }
}
