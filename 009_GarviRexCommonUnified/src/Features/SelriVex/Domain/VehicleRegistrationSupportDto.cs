/*
 * Holds a stored vehicle registration record: an integer Id and a Guid ReferenceId, owner and
 * vehicle identifiers, UTC-named nullable dates, and audit fields naming the API key behind each
 * change. Unlike VehicleRegistrationDto, Address and Description are not initialized here and stay
 * null until set.
 */
using System;

namespace GarviRex.Common.Unified.Features.SelriVex.Domain
{
    public class VehicleRegistrationSupportDto
    {
        public int Id { get; set; }
        public Guid ReferenceId { get; set; }
        public string VIN { get; set; }
        public string DriversLicenseNumber { get; set; }
        public string LicensePlateNumber { get; set; }
        public string OwnerName { get; set; }
        public string Flags { get; set; }
        public DateTimeOffset? AcquiredDateUtc { get; set; }
        public DateTimeOffset? ExpirationDateUtc { get; set; }
        public DateTimeOffset? LastRenewalDateUtc { get; set; }

        public VehicleRegistrationAddress Address { get; set; }
        public VehicleRegistrationDescription Description { get; set; }

        /// <summary>
        /// A deletion is recorded through IsDeleted together with DeletedDateUtc and
        /// DeletedByApiKeyId. CreatedByApiKeyId is non-nullable and reads zero when unset.
        /// </summary>
        public bool IsDeleted { get; set; }
        public DateTimeOffset CreatedDateUtc { get; set; }
        public DateTimeOffset? UpdatedDateUtc { get; set; }
        public DateTimeOffset? DeletedDateUtc { get; set; }
        public int CreatedByApiKeyId { get; set; }
        public int? UpdatedByApiKeyId { get; set; }
        public int? DeletedByApiKeyId { get; set; }
    }
}
