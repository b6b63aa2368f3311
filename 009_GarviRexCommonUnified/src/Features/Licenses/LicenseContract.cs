/*
 * Holds a stored driver license record: name parts, license number and class, status, expiry,
 * timestamps, renewal state and secret fields. The members marked AuditIgnore are set apart from
 * the rest for the audit attributes.
 */
using System;
using GarviRex.Common.Unified.Features.Audits;

namespace GarviRex.Common.Unified.Features.Licenses
{
    [AuditClass]
    public class LicenseContract : ILicenseName
    {
        public string DriverLicenseNumber { get; set; }

        public string LicenseClass { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string Suffix { get; set; }

        public string AuditNumber { get; set; }

        /// <summary>
        /// Returns true if this license has finished its registration
        /// </summary>
        public bool Verified { get; set; }

        public string PersonalStatus { get; set; }
        public DateTime LicenseExpireDate { get; set; }

        public DateTime CreatedDateUtc { get; set; }
        public DateTime LastUpdateDateUtc { get; set; }

        /// <summary>
        /// Is a renewal process pending?
        /// </summary>
        [AuditIgnore]
        public bool IsRenewalPending { get; set; }

        [Obsolete]
        [AuditIgnore]
        public bool IsPurchased { get; set; }

        [Obsolete]
        [AuditIgnore]
        public DateTime? PurchasedDateUtc { get; set; }


        /// <summary>
        /// Compares using the current culture and ignoring case, so "Expired" or "expired" gives
        /// true. A null PersonalStatus gives false, as does any other value, and LicenseExpireDate
        /// is not consulted.
        /// </summary>
        [AuditIgnore]
        public bool IsExpired => string.Equals(PersonalStatus, "EXPIRED", StringComparison.CurrentCultureIgnoreCase);

        [AuditIgnore]
        public byte[] SecretBytes { get; set; }

        [AuditIgnore]
        public int SecretId { get; set; }

        /// <summary>
        /// Null means no renewal check result is stored; LastRenewalCheckUtc is likewise null until
        /// it is set.
        /// </summary>
        public bool? IsEligibleForRenewal { get; set; }
        public DateTime? LastRenewalCheckUtc { get; set; }
    }
}
