/*
 * Search criteria for a concealed carry permit: reference id, permit number, driver's license
 * number, ownership and the caller's API key id.
 */
using System;
using GarviRex.Common.Unified.Features.Credentials;

namespace GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Contracts
{
    public class ConcealedCarryPermitSearchDto
    {
        public Guid? ReferenceId { get; set; }
        public string Number { get; set; }
        public string DriversLicenseNumber { get; set; }
        public Ownership Ownership { get; set; }
        public int UserApiKeyId { get; set; }
    }
}
