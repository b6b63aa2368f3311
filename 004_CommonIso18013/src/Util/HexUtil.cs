/*
 * Formats bytes for logging: null gives "NULL", empty gives "EMPTY", otherwise dash-separated hex
 * such as "0A-FF". LargeBytesLog defers formatting until ToString.
 */
using System;
using System.Linq;

namespace Common.Iso18013.Util
{
    public static class HexUtil
    {
        public static string BytesAsString(this byte[] bytes)
        {
            return bytes == null ? "NULL" : !bytes.Any() ? "EMPTY" : BitConverter.ToString(bytes);
        }
    }

    public class LargeBytesLog
    {
        public byte[] Data { get; set; }

        public override string ToString()
        {
            return HexUtil.BytesAsString(Data);
        }
    }
}
