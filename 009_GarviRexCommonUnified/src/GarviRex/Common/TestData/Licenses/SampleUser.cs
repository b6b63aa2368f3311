/*
 * Supplies one fixed test license identity, with an email, license number, personal status and
 * document kind, plus five vehicle registration credentials built from shared sample data.
 * TestLicenseHelper keeps an instance as its default license, so IsDefault matches the number
 * below.
 */
using System;
using System.Collections.Generic;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.TestData;
using GarviRex.Common.Unified.TestData.Licenses;
using GarviRex.Common.Unified.TestData.VehicleRegistrations;

namespace GarviRex.Common.TestData.Licenses;

public class SampleUser : TestLicenseBase
{
  public override string EmailAddress => "sample.user@mail.example";

  public override string DriversLicenseNumber => "999999998";

  public override string PersonalStatus => PersonalStatuses.Valid;

  public override string LicenseDocumentKind => "PEDL_H";

  /// <summary>
  /// Builds a new list on each call, and entry i takes VINs[i] and ReferenceIds[i]. Indexes 0 to 4
  /// therefore need at least five items in each CredentialSampleData array, or an
  /// IndexOutOfRangeException is thrown.
  /// </summary>
  public override List<CredentialDto> GetCredentials()
  {
    return new List<CredentialDto>()
    {
      new()
      {
        Number = CredentialSampleData.VINs[0],
        ReferenceId = CredentialSampleData.ReferenceIds[0],
        Type = CredentialType.LAVehicleRegistrationCertificate
      },
      new()
      {
        Number = CredentialSampleData.VINs[1],
        ReferenceId = CredentialSampleData.ReferenceIds[1],
        Type = CredentialType.LAVehicleRegistrationCertificate
      },
      new()
      {
        Number = CredentialSampleData.VINs[2],
        ReferenceId = CredentialSampleData.ReferenceIds[2],
        Type=CredentialType.LAVehicleRegistrationCertificate
      },
      new()
      {
        Number = CredentialSampleData.VINs[3],
        ReferenceId = CredentialSampleData.ReferenceIds[3],
        Type=CredentialType.LAVehicleRegistrationCertificate
      },
      new()
      {
        Number = CredentialSampleData.VINs[4],
        ReferenceId = CredentialSampleData.ReferenceIds[4],
        Type=CredentialType.LAVehicleRegistrationCertificate
      },
    };
  }
}
