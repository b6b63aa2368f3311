/*
 * Carries the person and card details used to provision a health card through IProvisionDto.
 * Names, identifiers and date of birth are plain strings, with optional guardian details and an
 * earlier JWS. Nothing is validated here: unset strings stay null and the flag stays false.
 */
using System;
using GarviRex.Common.Unified.Features.Credentials;

namespace GarviRex.Forms.Features.HealthCard.Domain
{
  public class HealthCardProvisionModel : IProvisionDto
  {
    public Guid? ReferenceId { get; set; }

    /// <summary>
    /// Unlike HealthCardModel, Type has no initializer, so it starts at the enum's zero value.
    /// </summary>
    public CredentialType Type { get; set; }

    public string Number { get; set; }

    public Ownership Ownership { get; set; }

    public string DriversLicenseNumber { get; set; }

    public string AuditNumber { get; set; }

    public string FirstName { get; set; }

    public string MiddleName { get; set; }

    public string LastName { get; set; }

    public string Suffix { get; set; }

    public string DateOfBirth { get; set; }

    public string ZipCode { get; set; }

    public bool IssuePartiallyVaccinatedHealthCards { get; set; }

    public string GuardianFirstName { get; set; }

    public string GuardianLastName { get; set; }

    public string GuardianDriversLicenseNumber { get; set; }

    public string LegacyJWS { get; set; }
  }
}
