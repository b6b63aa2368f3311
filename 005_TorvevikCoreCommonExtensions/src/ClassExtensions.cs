/*
 * Null checks usable as extension methods on any value, including unconstrained generic types.
 */
namespace Torvevik.Core.Common.Extensions
{
    public static class ClassExtensions
    {
        public static bool IsNull<T>(this T value)
        {
            // The object cast boxes value types, so plain structs are never null but empty
            // Nullable values are.
            return (object)value == null;
        }

        public static bool IsNotNull<T>(this T value)
        {
            return (object)value != null;
        }
    }
}
