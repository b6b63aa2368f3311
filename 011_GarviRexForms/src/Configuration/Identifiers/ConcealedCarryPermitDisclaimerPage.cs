/*
 * Identifier string for the concealed carry permit disclaimer page.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class ConcealedCarryPermitDisclaimerPage {
        public const string Id = "concealedCarryPermitDisclaimerPage";
    }
}
