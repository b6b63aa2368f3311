namespace GarviRex.Forms.PlatformServices
{
    /// <summary>
    /// Device orientation management service
    /// </summary>
    public interface IDeviceOrientation
    {
        /// <summary>
        /// Reports the current orientation; callers should handle Undefined.
        /// </summary>
        DeviceOrientations GetOrientation();
    }

    public enum DeviceOrientations
    {
        /// <summary>
        /// Default value, returned when the platform cannot report a landscape or portrait
        /// orientation.
        /// </summary>
        Undefined,
        Landscape,
        Portrait
    }
}
