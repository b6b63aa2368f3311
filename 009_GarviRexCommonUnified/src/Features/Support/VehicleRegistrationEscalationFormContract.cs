/*
 * Form data for a vehicle registration escalation. Every field is a string, DateAcquired included,
 * so nothing here parses or checks dates, VINs or plate numbers.
 */
namespace GarviRex.Common.Unified.Features.Support
{
	public class VehicleRegistrationEscalationFormContract
	{
        public string VIN { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public string Image { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string AppVersion { get; set; }
        public string DateAcquired { get; set; }
        public string LicensePlateNumber { get; set; }
        public string DriversLicenseNumber { get; set; }
        public string DriversLicenseNumberSecondary { get; set; }

    }
}
