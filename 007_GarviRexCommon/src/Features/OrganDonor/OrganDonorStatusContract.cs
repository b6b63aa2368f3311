/*
 * Organ donor lookup result: found, claimed and a description.
 */
namespace GarviRex.Common.Features.OrganDonor
{
    public class OrganDonorStatusContract
    {
        public bool IsFound { get; set; }
        public bool IsClaimed { get; set; }
        public string Description { get; set; }
    }
}
