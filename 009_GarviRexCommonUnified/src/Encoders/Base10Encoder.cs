using System;
using System.Linq;
using System.Numerics;

namespace GarviRex.Common.Unified.Encoders
{
    /// <summary>
    /// Writes bytes as one big-endian number in decimal digits; each leading zero byte becomes a
    /// leading '0', so Decode gives back the same length.
    /// </summary>
    public static class Base10Encoder
    {
        public static string Encode(byte[] data)
        {
            var leadingZeros = data.TakeWhile(x => x == 0).Count();
            var number = new BigInteger(data, isUnsigned: true, isBigEndian: true);
            var digits = number.IsZero ? string.Empty : number.ToString();

            return new string('0', leadingZeros) + digits;
        }

        public static byte[] Decode(string text)
        {
            var leadingZeros = text.TakeWhile(x => x == '0').Count();
            var digits = text.Substring(leadingZeros);
            var number = digits.Length == 0 ? BigInteger.Zero : BigInteger.Parse(digits);
            var bytes = number.IsZero ? Array.Empty<byte>() : number.ToByteArray(isUnsigned: true, isBigEndian: true);

            return new byte[leadingZeros].Concat(bytes).ToArray();
        }
    }
}
