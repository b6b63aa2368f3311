/*
 * Supplies fixed user-property key strings; each getter returns the same literal on every access.
 */
namespace GarviRex.Forms.Logging
{
    public static class FirebaseUserProperties
    {
        public static string HasAccount => "CreatedAccount";
        public static string HasLicense => "HasLicense";
        public static string Purchased => "Purchased";
    }
}
