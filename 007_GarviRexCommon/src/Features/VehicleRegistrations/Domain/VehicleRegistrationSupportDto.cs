/*
 * Carries one vehicle registration record: identifiers, owner, nested address and description,
 * nullable registration dates, and fields for soft deletion and for the API key behind each
 * change.
 */
using System;

namespace GarviRex.Common.Features.VehicleRegistrations.Domain
{
    public class VehicleRegistrationSupportDto
    {
        public int Id { get; set; }
        public Guid ReferenceId { get; set; }
        public string VIN { get; set; }
        public string DriversLicenseNumber { get; set; }
        public string LicensePlateNumber { get; set; }
        public string OwnerName { get; set; }
        /// <summary>
        /// Flags is kept as a raw string and is not parsed here.
        /// </summary>
        public string Flags { get; set; }
        public DateTimeOffset? AcquiredDateUtc { get; set; }
        public DateTimeOffset? ExpirationDateUtc { get; set; }
        public DateTimeOffset? LastRenewalDateUtc { get; set; }

        public VehicleRegistrationAddress Address { get; set; }
        public VehicleRegistrationDescription Description { get; set; }
        
        /// <summary>
        /// IsDeleted sits beside DeletedDateUtc and DeletedByApiKeyId. The nullable update and
        /// delete values stay null until set, while the creation date and key are required.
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
