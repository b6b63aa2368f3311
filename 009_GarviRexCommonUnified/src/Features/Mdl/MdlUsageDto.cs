/*
 * Records one MDL usage event by its type, together with the device model, version, platform,
 * manufacturer and app version.
 */
namespace GarviRex.Common.Unified.Features.Mdl
{
    public class MdlUsageDto
    {
        public MdlUsageType Type { get; set; }
        public string Model { get; set; }
        public string DeviceVersion { get; set; }
        public string Platform { get; set; }

        public string Manufacturer { get; set; }
        public string AppVersion { get; set; }
    }
}
