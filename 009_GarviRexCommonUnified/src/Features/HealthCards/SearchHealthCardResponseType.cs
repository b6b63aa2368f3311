/*
 * Health card search outcomes with fixed values; NotFound is 0 and so the default.
 */
namespace GarviRex.Common.Unified.Features.HealthCards
{
    public enum SearchHealthCardResponseType
    {
        NotFound = 0,
        Found = 1,
        NotVaccinated = 2,
        Requery = 3,
        Error = 4,
        GuardianNotFound = 5
    }
}
