/*
 * One named status, with both the name and the value held as plain strings.
 */
namespace GarviRex.Common.Unified.Features.Statuses
{
	public class StatusResult
	{
		public string Name { get; set; }

		public string Status { get; set; }
	}
}
