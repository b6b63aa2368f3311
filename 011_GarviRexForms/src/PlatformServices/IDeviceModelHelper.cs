/*
 * Returns the device model as a string.
 */
namespace GarviRex.Forms.PlatformServices
{
    public interface IDeviceModelHelper
    {
        string GetModel();
    }
}
