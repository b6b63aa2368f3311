/*
 * Identifier strings for the vehicle registration list page and its status action button.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class VehicleRegistrationListPageConstants
    {
        public const string Id = "vehicleRegistrationListPage";
        public const string ActionButton = "btnStatusAction";
    }

}
