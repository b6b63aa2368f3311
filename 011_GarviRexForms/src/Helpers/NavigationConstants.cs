/*
 * Holds a navigation parameter key whose value equals its own name.
 */
namespace GarviRex.Forms.Helpers
{
    public static class NavigationConstants
    {
        public const string IsShareConfigured = nameof(IsShareConfigured);
    }
}
