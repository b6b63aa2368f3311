/*
 * Pairs each item of a sequence with its zero-based position, lazily, so a foreach can deconstruct
 * both.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Unified.Extensions
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<(T Item, int Index)> ForeachWithIndex<T>(this IEnumerable<T> source)
        {
            return source.Select((item, index) => (item, index));
        }
    }
}
