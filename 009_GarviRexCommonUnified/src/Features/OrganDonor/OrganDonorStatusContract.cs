/*
 * Reports whether a donor record was found and claimed, with a description.
 */
namespace GarviRex.Common.Unified.Features.OrganDonor
{
    public class OrganDonorStatusContract
    {
        public bool IsFound { get; set; }
        public bool IsClaimed { get; set; }
        public string Description { get; set; }
    }
}
