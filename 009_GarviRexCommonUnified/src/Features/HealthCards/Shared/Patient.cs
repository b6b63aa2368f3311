/*
 * A link to a patient resource, held as a single reference string.
 */
namespace GarviRex.Common.Unified.Features.HealthCards.Shared
{
    public class Patient
    {
        public string reference { get; set; }
    }
}
