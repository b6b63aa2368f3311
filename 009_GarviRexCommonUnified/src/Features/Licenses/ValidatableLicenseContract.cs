/*
 * Holds license identity fields for validation, and every setter stores its value upper-cased so
 * later comparisons see a single letter case.
 */
namespace GarviRex.Common.Unified.Features.Licenses
{
    public class ValidatableLicenseContract : ILicenseName
    {
        private string firstName;
        private string middleName;
        private string lastName;
        private string driverLicenseNumber;
        private string suffix;
        private string auditNumber;


        public string FirstName
        {
            get => firstName;
            // ToUpper uses the current culture, so "smith" is stored as "SMITH". Null passes
            // through the null-conditional operator unchanged, and the getter returns the stored
            // upper-cased value, not the original input.
            set => firstName = value?.ToUpper();
        }

        public string MiddleName
        {
            get => middleName;
            set => middleName = value?.ToUpper();
        }

        public string LastName
        {
            get => lastName;
            set => lastName = value?.ToUpper();
        }

        public string DriverLicenseNumber
        {
            get => driverLicenseNumber;
            set => driverLicenseNumber = value?.ToUpper();
        }

        public string Suffix
        {
            get => suffix;
            set => suffix = value?.ToUpper();
        }

        public string AuditNumber
        {
            get => auditNumber;
            set => auditNumber = value?.ToUpper();
        }
    }
}
