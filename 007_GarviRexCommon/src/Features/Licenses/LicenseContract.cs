/*
 * A driver license record: number, class, name parts, audit number, verification, status and
 * dates, plus renewal-check fields. The purchase, expiry and secret members carry AuditIgnore.
 */
using System;
using Torvevik.Core.Auditing;

namespace GarviRex.Common.Features.Licenses
{
    public class LicenseContract : ILicenseName
    {
        public string DriverLicenseNumber { get; set; }
        public string LicenseClass { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Suffix { get; set; }
        public string AuditNumber { get; set; }
        public bool Verified { get; set; }
        public string PersonalStatus { get; set; }
        public DateTime LicenseExpireDate { get; set; }
        public DateTime CreatedDateUtc { get; set; }
        public DateTime LastUpdateDateUtc { get; set; }

        [AuditIgnore]
        public bool IsPurchased { get; set; }

        [AuditIgnore]
        public DateTime? PurchasedDateUtc { get; set; }

        /// <summary>
        /// Derived only from PersonalStatus, ignoring case under the current culture: "expired"
        /// gives true, and null or any other status gives false.
        /// </summary>
        [AuditIgnore]
        public bool IsExpired => string.Equals(PersonalStatus, "EXPIRED", StringComparison.CurrentCultureIgnoreCase);

        [AuditIgnore]
        public byte[] SecretBytes { get; set; }

        [AuditIgnore]
        public int SecretId { get; set; }

        public bool? IsEligibleForRenewal { get; set; }
        public DateTime? LastRenewalCheckUtc { get; set; }
    }
}
