/*
 * Carries vehicle registration provisioning data, with raw string fields for the vehicle and
 * owner. Both classes default their credential type to LAVehicleRegistrationCertificate: the first
 * as a public field, the second as a settable property on an IProvisionDto.
 */
using System;
using GarviRex.Common.Unified.Features.Credentials;

namespace GarviRex.Forms.Features.VehicleRegistration.Contracts
{
  public class VehicleRegistrationProvisionAllDto
  {
    public CredentialType Type = CredentialType.LAVehicleRegistrationCertificate;
  }

  public class VehicleRegistrationProvisionDto : IProvisionDto
  {
    public CredentialType Type { get; set; } = CredentialType.LAVehicleRegistrationCertificate;
    public Guid? ReferenceId { get; set; }
    public string Number { get; set; }
    public Ownership Ownership { get; set; }
    public string VIN { get; set; }
    public string LicensePlateNumber { get; set; }
    public string Year { get; set; }
    /// <summary>
    /// The year and dates stay as raw strings, and nothing here parses or checks their format.
    /// </summary>
    public string AcquiredDate { get; set; }
    public string ExpirationDate { get; set; }
    public string DriversLicenseNumber { get; set; }
  }
}
