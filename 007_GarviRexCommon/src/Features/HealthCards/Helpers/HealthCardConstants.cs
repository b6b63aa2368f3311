/*
 * Each constant's value is its own name, so renaming one changes its value.
 */
namespace GarviRex.Common.Features.HealthCards.Helpers
{
    public class HealthCardConstants
    {
        public const string GuardianFirstName = nameof(GuardianFirstName);
        public const string GuardianLastName = nameof(GuardianLastName);
    }
}
