// Stand-in for the PanCardView package's PanCardView.Extensions (FindIndex on a collection).
using System.Collections;

namespace PanCardView.Extensions
{
    public static class CollectionExtensions
    {
        /// <summary>Position of the first element equal to value, or -1.</summary>
        public static int FindIndex(this IEnumerable collection, object value)
        {
            if (collection == null) return -1;
            if (collection is IList list) return list.IndexOf(value);

            var index = 0;
            foreach (var item in collection)
            {
                if (Equals(item, value)) return index;
                index++;
            }
            return -1;
        }

        /// <summary>Element at index, or null when out of range.</summary>
        internal static object FindValue(this IEnumerable collection, int index)
        {
            if (collection == null || index < 0) return null;
            if (collection is IList list) return index < list.Count ? list[index] : null;

            foreach (var item in collection)
            {
                if (index-- == 0) return item;
            }
            return null;
        }

        internal static int Count(this IEnumerable collection)
        {
            if (collection == null) return 0;
            if (collection is ICollection c) return c.Count;

            var count = 0;
            foreach (var _ in collection) count++;
            return count;
        }
    }
}
