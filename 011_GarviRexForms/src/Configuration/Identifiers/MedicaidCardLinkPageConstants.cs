/*
 * Identifier strings for the add-Medicaid-card page: name, date of birth, SSN and CCN fields, plus
 * the link button, whose constant is named LinkVehicleButton.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class MedicaidCardLinkPageConstants
    {
        public const string Id = "addMedicaidCard";
        public const string LinkVehicleButton = "btnLinkCard";
        public const string FirstName = "txtFirstName";
        public const string LastName = "txtLastName";
        public const string DateOfBirth = "txtDateOfBirth";
        public const string SSN = "txtSSN";
        public const string CCN = "txtCCN";
    }
}
