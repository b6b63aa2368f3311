/*
 * Holds the array of registry entries returned for an organ donor lookup.
 */
namespace GarviRex.Common.Unified.Features.OrganDonor
{
    public class OrganDonorResponse
    {
        public Regentry[] RegEntries { get; set; }
    }
}
