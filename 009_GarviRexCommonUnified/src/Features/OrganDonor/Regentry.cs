/*
 * One registry entry: Found and Claimed are kept as strings, alongside the donation type code and
 * its text.
 */
namespace GarviRex.Common.Unified.Features.OrganDonor
{
    public class Regentry
    {
        public string Found { get; set; }
        public string Claimed { get; set; }
        public string DonationType { get; set; }
        public string DonationTypeText { get; set; }
    }
}
