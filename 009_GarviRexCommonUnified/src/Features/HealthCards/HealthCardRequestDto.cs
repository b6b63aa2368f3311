/*
 * Identity and address details for a health card request, plus a flag allowing partially
 * vaccinated cards. Its members match HealthCardProvisionDto one for one.
 */
using System;

namespace GarviRex.Common.Unified.Features.HealthCards;

public class HealthCardRequestDto
{
    public string DriversLicenseNumber { get; set; }
    public string AuditNumber { get; set; }
    public string FirstName { get; set; }
    public string MiddleName { get; set; }
    public string LastName { get; set; }
    public string Suffix { get; set; }
    /// <summary>
    /// This date is non-nullable, so an unset value stays DateTime.MinValue.
    /// </summary>
    public DateTime DateOfBirth { get; set; }
    public string AddressLine1 { get; set; }
    public string AddressLine2 { get; set; }
    public string City { get; set; }
    public string State { get; set; }
    public string ZipCode { get; set; }
    public bool IssuePartiallyVaccinatedHealthCards { get; set; }
}
