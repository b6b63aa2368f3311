/*
 * DaysFromExpiration is a fixed count of 180 days.
 */
namespace GarviRex.Common.Unified.Features.SelriVex.Helpers
{
    public static class VehicleRegistrationValidationRules
    {
        public const int DaysFromExpiration = 180;
    }
}
