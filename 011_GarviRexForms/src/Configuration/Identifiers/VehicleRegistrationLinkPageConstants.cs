/*
 * Identifier strings for the add-vehicle page: year, make, VIN, acquired date, expiration date and
 * plate number fields, plus the link-vehicle button.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class VehicleRegistrationLinkPageConstants
    {
        public const string Id = "addVehicle";
        public const string Year = "txtYear";
        public const string Make = "txtMake";
        public const string VIN = "txtVIN";
        public const string AcquiredDate = "txtAcquiredDate";
        public const string ExpirationDate = "txtExpirationDate";
        public const string LicensePlateNumber = "txtLicensePlateNumber";
        public const string LinkVehicleButton = "btnLinkVehicle";
    }
}
