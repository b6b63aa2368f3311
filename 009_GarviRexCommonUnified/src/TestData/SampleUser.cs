/*
 * Defines a fixed test license holder with a set email, sample license number, VALID status and
 * document kind. It also holds a credential list built from the sample vehicle registrations.
 */
using System.Collections.Generic;
using GarviRex.Common.Unified.Features.Credentials;

namespace GarviRex.Common.Unified.TestData
{
    public class SampleUser : TestLicenseBase
    {
        public override string EmailAddress
        {
            get { return "sample.user@sampledomain.example"; }
        }

        public override string DriversLicenseNumber
        {
            get { return Licenses.SampleLicenseNumbers.SampleUser; }
        }

        public override string PersonalStatus
        {
            get { return PersonalStatuses.Valid; }
        }

        public override string LicenseDocumentKind
        {
            get { return "PEDL_H"; }
        }

        /// <summary>
        /// Builds a new list on each call with four vehicle registration certificate credentials,
        /// one each for the Active, Expired, Expiring and Cancelled sample registrations. Each
        /// credential uses the registration's VIN as its Number and carries the registration's
        /// ReferenceId.
        /// </summary>
        public override List<CredentialDto> GetCredentials()
        {
            return new List<CredentialDto>
            {          
               new CredentialDto { Number = VehicleRegistrations.TestVehicleRegistrationHelper.Active.VIN, ReferenceId = VehicleRegistrations.TestVehicleRegistrationHelper.Active.ReferenceId , Type = CredentialType.LAVehicleRegistrationCertificate },
               new CredentialDto { Number = VehicleRegistrations.TestVehicleRegistrationHelper.Expired.VIN, ReferenceId = VehicleRegistrations.TestVehicleRegistrationHelper.Expired.ReferenceId , Type = CredentialType.LAVehicleRegistrationCertificate },
               new CredentialDto { Number = VehicleRegistrations.TestVehicleRegistrationHelper.Expiring.VIN, ReferenceId = VehicleRegistrations.TestVehicleRegistrationHelper.Expiring.ReferenceId, Type = CredentialType.LAVehicleRegistrationCertificate },
               new CredentialDto { Number = VehicleRegistrations.TestVehicleRegistrationHelper.Cancelled.VIN, ReferenceId = VehicleRegistrations.TestVehicleRegistrationHelper.Cancelled.ReferenceId , Type = CredentialType.LAVehicleRegistrationCertificate }
            };
        }        
    }
}
