/*
 * One code paired with the system it comes from, both as strings.
 */
namespace GarviRex.Common.Unified.Features.HealthCards.Shared
{
    public class Coding
    {
        public string system { get; set; }

        public string code { get; set; }
    }
}
