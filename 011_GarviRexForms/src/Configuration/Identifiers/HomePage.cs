/*
 * Identifier strings for the home page: its title image, license image and tap overlay label, plus
 * the buttons for home and for each card type, such as health, wildlife and vehicle registration.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class HomePage 
    {
        public const string Id = "homePage";
        public const string Home = "btnHome";
        public const string HealthCard = "btnHealthCard";
        public const string MedicaidCard = "btnMedicaidCard";
        public const string WildlifeCard = "btnWildlifeCard";
        public const string Overlay = "lblTapLicense";
        public const string HomeTitle = "imgHomeTitle";
        public const string License = "imgLicense";
        public const string ConcealedCarryPermitCard = "btnConcealedCarryPermitCard";
        public const string VehicleRegistrationCard = "btnVehicleRegistrationCard";
    }
}
