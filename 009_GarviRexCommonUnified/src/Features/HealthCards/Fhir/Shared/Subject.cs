/*
 * A reference to the subject resource, held as a single string.
 */
namespace GarviRex.Common.Unified.Features.HealthCards.Fhir.Shared
{
    public class Subject
    {
        public string reference { get; set; }
    }
}
