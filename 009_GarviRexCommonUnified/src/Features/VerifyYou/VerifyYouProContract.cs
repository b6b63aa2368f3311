/*
 * Request holding a VerifyYou code as text, with optional company id, coordinates and reference
 * number.
 */
namespace GarviRex.Common.Unified.Features.VerifyYou
{
	public class VerifyYouProContract
	{
		public string VerifyYouMessage { get; set; }
		public int? CompanyId { get; set; }
		public double? Latitude { get; set; }
		public double? Longitude { get; set; }
		public string ReferenceNumber { get; set; }
	}
}
