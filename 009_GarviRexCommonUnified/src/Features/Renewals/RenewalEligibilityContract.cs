using System;

namespace GarviRex.Common.Unified.Features.Renewals
{
    /// <summary>
    /// Required Data to return back for check eligibility. 
    /// All renewal types will need these data elements.
    /// </summary>
    public class RenewalEligibilityContract
    {
        /// <summary>
        /// Result message from Office Of Motor Vehicle return if something is wrong
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// If Error Exists, IsEligible should be false
        /// </summary>
        public bool HasError => ErrorMessage != null;

        /// <summary>
        /// An empty or null number makes IsEligible false even when ErrorMessage is null.
        /// </summary>
        public string DriversLicenseNumber { get; set; }

        /// <summary>
        /// Base Renewal fee
        /// </summary>
        public decimal? LicenseFee { get; set; }

        /// <summary>
        /// Motorcycle fee
        /// </summary>
        public decimal? MotorcycleFee { get; set; }

        /// <summary>
        /// Emergency renewal
        /// </summary>
        public decimal? EmergencyFee { get; set; }

        /// <summary>
        /// Cajun luxe
        /// </summary>
        public decimal? CajunFee { get; set; }

        /// <summary>
        /// Late Fee
        /// </summary>
        public decimal? LateFee { get; set; }
        /// <summary>
        /// Convenience Fee
        /// </summary>
        public decimal? ConvenienceFee { get; set; }

        public string LicenseClass { get; set; }

        /// <summary>
        /// Face Data
        /// </summary>
        public DateTime? DateOfBirth { get; set; }

        /// <summary>
        /// Current Driver License Expiration Date
        /// </summary>
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Address Data
        /// </summary>
        public string Address { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string ZipCode { get; set; }

        /// <summary>
        /// Name Data
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Calculated Eligible Flag by no Error and has valid Data
        /// </summary>
        public bool IsEligible => !HasError && !string.IsNullOrEmpty(DriversLicenseNumber);

        /// <summary>
        /// Duplicate eligible for renewal
        /// </summary>
        public bool IsDuplicateEligibleForRenewal { get; set; }


        /// <summary>
        /// Voter registration
        /// </summary>
        public bool RegisterToVote { get; set; }

        public bool IsDuplicate { get; set; }

        /// <summary>
        /// Missing fees count as zero and the convenience fee is left out. Example: LicenseFee
        /// 21.50 and LateFee 5 with the rest null give 26.50.
        /// </summary>
        public decimal SubTotal =>
            LicenseFee.GetValueOrDefault(0) +
            MotorcycleFee.GetValueOrDefault(0) +
            EmergencyFee.GetValueOrDefault(0) +
            CajunFee.GetValueOrDefault(0) +
            LateFee.GetValueOrDefault(0);

        /// <summary>
        /// Adds the convenience fee on top of SubTotal; with 26.50 and a fee of 1.25, Total is
        /// 28.75.
        /// </summary>
        public decimal Total => SubTotal + ConvenienceFee.GetValueOrDefault(0);
    }
}
