/*
 * Vehicle lookup request holding a driver's license number and a VIN as strings.
 */
namespace GarviRex.Common.Unified.Features.VehicleRegistrations
{
	public class GetVehiclesByLicenseDto
	{
		public string DriversLicenseNumber { get; set; }
		public string VIN { get; set; }

	}
}
