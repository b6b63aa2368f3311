/*
 * Treats a null list and a list with no items alike as empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Forms.Extensions;

public static class ListExtensions
{
    public static bool IsNullOrEmpty<T>(this List<T> list)
    {
        return list == null || !list.Any();
    }
}
