/*
 * Identifier string for the vehicle registration renewal terms popup.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public class VehicleRegistrationRenewalTermsPopupConstants
    {
        public const string Id = "vehicleRegistrationRenewalTermsPopup";
    }
}
