/*
 * Provisioning state of a vehicle registration, with fixed values 0 through 3.
 */
namespace GarviRex.Common.Unified.Features.VehicleRegistrations
{
    public enum VrProvisionedStatus
    {
        NotProvisioned = 0,
        Provisioned = 1,
        Removed = 2,
        Ineligible = 3,
    };
}
