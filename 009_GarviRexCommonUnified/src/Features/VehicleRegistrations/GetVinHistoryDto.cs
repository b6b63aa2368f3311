/*
 * Request carrying the single VIN whose history is asked for.
 */
namespace GarviRex.Common.Unified.Features.VehicleRegistrations
{
	public class GetVinHistoryDto
	{
		public string VIN { get; set; }
	}
}
