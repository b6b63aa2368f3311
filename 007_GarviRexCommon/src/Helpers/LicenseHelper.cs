/*
 * Comma helpers. RemoveComma turns each comma into a space, so "A,B" becomes "A B", and a null
 * string throws.
 */
namespace GarviRex.Common.Helpers
{
    public static class LicenseHelper
    {
        public static bool HasComma(string s) { return s.Contains(","); }
        public static string RemoveComma(string s) { return s.Replace(",", " "); }
    }
}
