/*
 * Identifier strings for the vehicle registration disclaimer page, its logo and image.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class VehicleRegistrationDisclaimerPageConstants 
    {
        public const string Id = "concealedCarryPermitDisclaimerPage";
        public const string Logo = "logo";
        public const string Image = "image";
    }
}
