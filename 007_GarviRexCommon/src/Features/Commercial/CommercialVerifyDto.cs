/*
 * Carries the licence, audit number, name, zip code, auth value and birth date for a commercial
 * verification. DateOfBirth is nullable, so a missing birth date stays null instead of taking a
 * default.
 */
using System;

namespace GarviRex.Common.Features.Commercial
{
    public class CommercialVerifyDto
    {
        public string DriverLicenseNumber { get; set; }

        public string DriverLicenseState { get; set; }

        public string AuditNumber { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string Auth { get; set; }

        public string ZipCode { get; set; }

        public DateTime? DateOfBirth { get; set; }

    }
}
