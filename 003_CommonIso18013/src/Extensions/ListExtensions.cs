/*
 * Returns a new list in random order by sorting on a cryptographically random 32-bit key that
 * OrderBy draws once per element, which leaves the input list unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace Common.Iso18013.Extensions;

public static class ListExtensions
{
    public static List<T> Shuffle<T>(this List<T> list)
    {
        using var provider = new RNGCryptoServiceProvider();

        uint GetRandom(T x)
        {
            var bytes = new byte[4];
            provider.GetBytes(bytes, 0, bytes.Length);
            return BitConverter.ToUInt32(bytes, 0);
        }

        return list.OrderBy(GetRandom).ToList();
    }
}
