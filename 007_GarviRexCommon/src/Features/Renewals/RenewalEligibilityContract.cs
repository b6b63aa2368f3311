/*
 * Carries a renewal eligibility answer, either an error message or license, owner and fee data;
 * the flags and totals are worked out again on each read.
 */
using System;

namespace GarviRex.Common.Features.Renewals
{
    public class RenewalEligibilityContract
    {
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Any non-null message counts as an error, even an empty string.
        /// </summary>
        public bool HasError => this.ErrorMessage != null;

        public string DriversLicenseNumber { get; set; }
        public decimal? LicenseFee { get; set; }
        public decimal? MotorcycleFee { get; set; }
        public decimal? EmergencyFee { get; set; }
        public decimal? CajunFee { get; set; }
        public decimal? LateFee { get; set; }
        public decimal? ConvenienceFee { get; set; }
        public string LicenseClass { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Eligible only when there is no error and the license number is non-empty.
        /// IsDuplicateEligibleForRenewal is a separate stored flag that this check ignores.
        /// </summary>
        public bool IsEligible
            => !this.HasError && !string.IsNullOrEmpty(this.DriversLicenseNumber);
        public bool IsDuplicateEligibleForRenewal { get; set; }

        /// <summary>
        /// A missing fee counts as zero: LicenseFee 21.50 and LateFee 5.00, with the rest null,
        /// give 26.50.
        /// </summary>
        public decimal SubTotal
            => (this.LicenseFee ?? 0M)
                + (this.MotorcycleFee ?? 0M)
                + (this.EmergencyFee ?? 0M)
                + (this.CajunFee ?? 0M)
                + (this.LateFee ?? 0M)
            ;

        /// <summary>
        /// Adds the convenience fee on top, so 26.50 plus 2.00 gives 28.50.
        /// </summary>
        public decimal Total
            => this.SubTotal + (this.ConvenienceFee ?? 0M);
    }
}
