/*
 * Identifier strings for the vehicle registration details page: the status action button, vehicle
 * and name fields, license and audit numbers, and a button whose value is btnForgotEmail.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class VehicleRegistrationDetailsPageConstants
    {
        public const string Id = "vehicleRegistrationDetailsPage";
        public const string ActionButton = "btnStatusAction";
        public const string VehicleYear = "txtVehicleYear";
        public const string VehicleMake = "txtVehicleMake";
        public const string MiddleName = "txtMiddleName";
        public const string LastName = "txtLastName";
        public const string Suffix = "txtSuffix";
        public const string DriverLicenseNumber = "txtDriverLicenseNumber";
        public const string AuditNumber = "txtAuditNumber";
        public const string ForgotButton = "btnForgotEmail";

    }
}
