/*
 * Identifier string for the confirm-address page.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class ConfirmAddressPage
    {
        public const string Id = "confirmAddress";
    }
}
