/*
 * One history record for a VIN, with up to two license numbers and names. Here both ImportedDate
 * and ExpirationDate are nullable, unlike ImportedDate in VehicleProvisionDetailsDto.
 */
using System;

namespace GarviRex.Common.Unified.Features.VehicleRegistrations
{
	public class VinHistoryDto
	{
		public string DriversLicenseNumber { get; set; }
		public string DriversLicenseNumber2 { get; set; }
		public string LicensePlate { get; set; }
		public string Make { get; set; }
		public string Color { get; set; }
		public string PrimaryName { get; set; }
		public string SecondaryName { get; set; }
		public string Flags { get; set; }
		public string NameCode { get; set; }
		public string LastUpdatedOffice { get; set; }
		public DateTimeOffset? ImportedDate { get; set; }
		public ExpirationStatus ExpirationStatus { get; set; }
		public DateTimeOffset? ExpirationDate { get; set; }
	}
}
