/*
 * Possible outcomes of searching for a health card, numbered from zero.
 */
namespace GarviRex.Common.Features.HealthCards
{
    public enum SearchHealthCardResponseType
    {
        NotFound,
        Found,
        NotVaccinated,
        Requery,
        Error,
        GuardianNotFound
    }
}
