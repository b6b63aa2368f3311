/*
 * Lazily pairs each element with its zero-based position, for loops that need both.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace GarviRex.Common.Extensions
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<(T item, int index)> ForeachWithIndex<T>(this IEnumerable<T> source)
            => source.Select((item, index) => (item, index));
    }
}
