/*
 * Parses a string to an int, returning null instead of failing on null or non-numeric text.
 */
namespace GarviRex.Common.Unified.Extensions
{
   public static class ParseExtensions
   {

      public static int? TryParseNullableInt(this string strVal)
      {
         if (!int.TryParse(strVal, out int parsedValue))
         {
            return null;
         }

         return parsedValue;
      }
   }
}
