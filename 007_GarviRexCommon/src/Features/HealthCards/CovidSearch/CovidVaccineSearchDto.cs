/*
 * Defines the person details sent for a COVID vaccine search and the shape of the result, which
 * wraps a single data object holding an effective date.
 */
using System;

namespace GarviRex.Common.Features.HealthCards.CovidSearch
{
    public class CovidVaccineSearchRequestDto 
    { 
        public string DriversLicenseNumber { get; set; }
        public string AuditNumber { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string Suffix { get; set; }

        /// <summary>
        /// This is non-nullable, so an unset birth date arrives as DateTime.MinValue instead of
        /// null.
        /// </summary>
        public DateTime DateOfBirth { get; set; }

        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string ZipCode { get; set; }
    }

    public class CovidVaccineSearchResultDto
    {
        public VaccineDataDto Data { get; set; }
    }

    public class VaccineDataDto
    {
        /// <summary>
        /// A DateTimeOffset keeps the source offset, unlike the string test dates that the helper
        /// parses into DateTime.
        /// </summary>
        public DateTimeOffset EffectiveDate { get; set; }
    }
}
