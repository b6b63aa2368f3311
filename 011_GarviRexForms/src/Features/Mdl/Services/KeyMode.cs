/*
 * Pairs a display name with the device key option it selects.
 */
using Common.Iso18013.Crypto;

namespace GarviRex.Forms.Features.Mdl.Services;

public class KeyMode
{
    public string FriendlyName { get; set; }
    public DeviceKeyOptions DeviceKeyOption { get; set; }
}
