/*
 * Plain data holder for provisioning a permit credential. ReferenceId is nullable, and the
 * parameterless constructor lets it be built with object initializers.
 */
using System;
using GarviRex.Common.Unified.Features.Credentials;
namespace GarviRex.Forms.Features.ConcealedCarryPermit.Models
{
    public class ConcealedCarryPermitProvisionModel
    {
        public Guid? ReferenceId { get; set; }
        public CredentialType Type { get; set; }
        public Ownership Ownership { get; set; }
        public string Number { get; set; }
        public string DriversLicenseNumber { get; set; }
        public ConcealedCarryPermitProvisionModel() { }
    }
}
