/*
 * A person's name: one family name and any number of given names.
 */
namespace GarviRex.Common.Unified.Features.HealthCards.Shared
{
    public class Name
    {
        public string family { get; set; }

        public string[] given { get; set; }
    }
}
