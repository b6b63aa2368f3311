/*
 * Two key strings for guardian first and last names, each equal to its constant name.
 */
namespace GarviRex.Common.Unified.Features.HealthCards.Helpers
{
    public class HealthCardConstants
    {
        public const string GuardianFirstName = "GuardianFirstName";
        public const string GuardianLastName = "GuardianLastName";
    }
}
