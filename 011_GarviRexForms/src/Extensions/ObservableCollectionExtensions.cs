/*
 * Adds a string to the collection only when it is neither null nor empty. Whitespace-only strings
 * are still added.
 */
using System.Collections.ObjectModel;

namespace GarviRex.Forms.Extensions
{
    public static class ObservableCollectionExtensions
    {
        public static void AddIfNotNullOrEmpty(this ObservableCollection<string> collection, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            collection.Add(value);
        }
    }
}
