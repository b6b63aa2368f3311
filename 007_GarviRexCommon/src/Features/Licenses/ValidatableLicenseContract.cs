/*
 * License identity fields stored in upper case so they can be compared across inputs.
 */
using System;

namespace GarviRex.Common.Features.Licenses
{
    public class ValidatableLicenseContract: ILicenseName
    {
        private string firstName;
        private string middleName;
        private string lastName;
        private string driverLicenseNumber;
        private string suffix;
        private string auditNumber;

        public string FirstName { 
            get => firstName;
            // Each setter in this class upper-cases with the current culture and keeps null as
            // null: "mcdonald" is stored as "MCDONALD". Assigning to the private fields directly
            // would skip this.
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
