using System;

namespace Common.Iso18013.Util
{
    /// <summary>
    /// Base64 with the URL-safe alphabet ('-' and '_') and no '=' padding (RFC 4648 section 5).
    /// </summary>
    public static class Base64UrlEncoder
    {
        public static string Encode(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_').Replace("=", string.Empty);
        }

        public static byte[] DecodeBytes(string s)
        {
            s = s.Replace('-', '+').Replace('_', '/').PadRight(4 * ((s.Length + 3) / 4), '=');
            return Convert.FromBase64String(s);
        }
    }
}
