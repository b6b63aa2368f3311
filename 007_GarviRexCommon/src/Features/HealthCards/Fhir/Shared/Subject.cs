/*
 * Nullable reference pointing to the resource that an entry is about.
 */
namespace GarviRex.Common.Features.HealthCards.Fhir.Shared
{
    public class Subject
    {
        public string? reference { get; set; }
    }
}
