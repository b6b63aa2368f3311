/*
 * Byte helpers for 16-byte GUID arrays: a plain copy, and a swap that reverses the first four-byte
 * group and the next two two-byte groups, either into a new array or in place.
 */
using System;

namespace Common.Iso18013.Bluetooth;

public static class GuidUtility
{
    public static byte[] Copy(byte[] guid)
    {
        if (guid == null)
            throw new ArgumentNullException(nameof(guid));

        var ret = new byte[16];
        Array.Copy(guid, ret, 16);
        return ret;
    }

    public static byte[] CopyWithEndianSwap(byte[] guid)
    {
        if (guid == null)
            throw new ArgumentNullException(nameof(guid));

        var ret = new byte[16];
        // Example: input 00 01 02 03 04 05 06 07 gives 03 02 01 00 05 04 07 06, with bytes 8 to 15
        // copied unchanged.
        ret[0] = guid[3];
        ret[1] = guid[2];
        ret[2] = guid[1];
        ret[3] = guid[0];
        ret[4] = guid[5];
        ret[5] = guid[4];
        ret[6] = guid[7];
        ret[7] = guid[6];
        Array.Copy(guid, 8, ret, 8, 8);

        return ret;
    }

    public static byte[] InPlaceEndianSwap(byte[] guid)
    {
        if (guid == null)
            throw new ArgumentNullException(nameof(guid));

        // Mutates and returns the caller's own array.
        Swap(guid, 0, 3);
        Swap(guid, 1, 2);
        Swap(guid, 4, 5);
        Swap(guid, 6, 7);
        return guid;
    }

    private static void Swap(byte[] array, int index1, int index2)
    {
        var tmp = array[index1];
        array[index1] = array[index2];
        array[index2] = tmp;
    }
}
