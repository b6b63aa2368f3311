namespace GarviRex.Common.Unified.Features.SelriVex.Constants
{
    /// <summary>
    /// Values are explicit, and VehicleProvision is 0 and the default.
    /// </summary>
    public enum VehicleLoggingSupportContext
    {
        VehicleProvision = 0,
        VehicleRegistrationRetrieval = 1
    }
}
