/*
 * Search input for a COVID vaccine lookup: driver's license and audit numbers, name parts, date of
 * birth, and an address split into lines, city, state and zip. DateOfBirth is a non-nullable
 * DateTime, so when unset it is DateTime.MinValue.
 */
using System;

namespace GarviRex.Common.Unified.Features.HealthCards.CovidSearch
{
    public class CovidVaccineSearchRequestDto
    {
        public string DriversLicenseNumber { get; set; }

        public string AuditNumber { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string Suffix { get; set; }

        public DateTime DateOfBirth { get; set; }

        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string ZipCode { get; set; }
    }
}
