/*
 * Returns the device model string reported by Xamarin.Essentials; it is virtual so subclasses can
 * supply another value.
 */
using GarviRex.Forms.Helpers;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace GarviRex.Forms.PlatformServices
{
    public class DeviceModelHelper : IDeviceModelHelper
    {
        public virtual string GetModel()
        {
            return Xamarin.Essentials.DeviceInfo.Model;
        }
    }
}
