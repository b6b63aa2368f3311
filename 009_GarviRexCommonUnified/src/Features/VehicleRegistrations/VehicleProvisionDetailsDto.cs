/*
 * Provisioning details for one vehicle. ImportedDate is non-nullable, while the expiration,
 * provision and removal dates may be null. IsProvisioned holds a VrProvisionedStatus value rather
 * than a bool.
 */
using System;

namespace GarviRex.Common.Unified.Features.VehicleRegistrations
{
	public class VehicleProvisionDetailsDto
	{
		public string Vin { get; set; }
		public string Make { get; set; }
		public string Color { get; set; }
		public string LicensePlate { get; set; }
		public DateTimeOffset ImportedDate { get; set; }
		public ExpirationStatus ExpirationStatus { get; set; }
		public DateTimeOffset? ExpirationDate { get; set; }
		public DateTimeOffset? ProvisionDate { get; set; }
		public VrProvisionedStatus IsProvisioned { get; set; }
		public DateTimeOffset? RemovedDate { get; set; }
		public string RemovalType { get; set; }
		public string OwnerStatus { get; set; }
		public string ProvisionResponse { get; set; }
	}
}
