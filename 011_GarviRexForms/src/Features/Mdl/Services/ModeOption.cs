/*
 * Pairs a BLE transport mode with the display name that settings match it by.
 */
using Common.Iso18013.SessionManagers.Present;

namespace GarviRex.Forms.Features.Mdl.Services;

public class ModeOption
{
    public string DisplayName { get; set; }
    public MdlPresentBleTransportOptions BleOption { get; set; }
}
