/*
 * Reports a vehicle registration renewal outcome. Success is true exactly when no error message
 * object is set, whatever RenewalIdentificationNumber holds.
 */
using GarviRex.Common.Unified.Features.Renewals;

namespace GarviRex.Common.Unified.Features.SelriVex.Renewal
{
    public class VehicleRegistrationCredentialRenewalProcessResultDto
    {
        public OfficeOfMotorVehicleRenewalErrorMessage ErrorMessage { get; set; }
        public string RenewalIdentificationNumber { get; set; }

        public bool Success => ErrorMessage == null;
    }
}
