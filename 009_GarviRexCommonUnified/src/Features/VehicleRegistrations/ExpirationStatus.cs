/*
 * Expiry state. Expired is 0, so the default is Expired, not Unknown.
 */
namespace GarviRex.Common.Unified.Features.VehicleRegistrations
{
    public enum ExpirationStatus
    {
        Expired,
        Valid,
        Unknown,
    }
}
