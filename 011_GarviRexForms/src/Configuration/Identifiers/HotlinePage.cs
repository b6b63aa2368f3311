/*
 * Identifier string for the hotline page.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class HotlinePage
    {
        public const string Id = "hotlinePage";
    }
}
