/*
 * Describes vehicle registration renewal eligibility: fees, trailer fees, the new expiration date
 * and the mailing address. The list constructor copies each value out of credential data elements
 * by name through GetElementValue. IsEligible depends only on ErrorMessage, which neither
 * constructor sets, so a caller must assign it to mark a registration ineligible. SubTotal then
 * adds up the fees that are present.
 */
using System.Collections.Generic;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Helpers;

namespace GarviRex.Common.Unified.Features.SelriVex.Renewal
{
    public class VehicleRegistrationRenewalEligibilityDto
    {
        /// <summary>
        /// Leaves every member null, so IsEligible is true and SubTotal is zero until values are
        /// assigned.
        /// </summary>
        public VehicleRegistrationRenewalEligibilityDto()
        {
        }

        /// <summary>
        /// Reads each property from the element whose name matches the property name, as a string
        /// or a nullable decimal. How a missing or unconvertible element comes back depends on
        /// GetElementValue.
        /// </summary>
        public VehicleRegistrationRenewalEligibilityDto(List<CredentialDataElementDto> elements)
        {
            RenewalIdentificationNumber = elements.GetElementValue<string>("RenewalIdentificationNumber");
            NewExpirationDate = elements.GetElementValue<string>("NewExpirationDate");
            RenewalFee = elements.GetElementValue<decimal?>("RenewalFee");
            RoyaltyFee = elements.GetElementValue<decimal?>("RoyaltyFee");
            AdministrativeFee = elements.GetElementValue<decimal?>("AdministrativeFee");
            PenaltyFee = elements.GetElementValue<decimal?>("PenaltyFee");
            ConvenienceFee = elements.GetElementValue<decimal?>("ConvenienceFee");
            OneYearTrailerRenewalFee = elements.GetElementValue<decimal?>("OneYearTrailerRenewalFee");
            OneYearTrailerPenaltyFee = elements.GetElementValue<decimal?>("OneYearTrailerPenaltyFee");
            OneYearTrailerTotalFee = elements.GetElementValue<decimal?>("OneYearTrailerTotalFee");
            FourYearTrailerRenewalFee = elements.GetElementValue<decimal?>("FourYearTrailerRenewalFee");
            FourYearTrailerPenaltyFee = elements.GetElementValue<decimal?>("FourYearTrailerPenaltyFee");
            FourYearTrailerTotalFee = elements.GetElementValue<decimal?>("FourYearTrailerTotalFee");
            PermanentTrailerRenewalFee = elements.GetElementValue<decimal?>("PermanentTrailerRenewalFee");
            PermanentTrailerPenaltyFee = elements.GetElementValue<decimal?>("PermanentTrailerPenaltyFee");
            PermanentTrailerTotalFee = elements.GetElementValue<decimal?>("PermanentTrailerTotalFee");
            MailingName = elements.GetElementValue<string>("MailingName");
            MailingStreet = elements.GetElementValue<string>("MailingStreet");
            MailingCity = elements.GetElementValue<string>("MailingCity");
            MailingState = elements.GetElementValue<string>("MailingState");
            MailingZipCode = elements.GetElementValue<string>("MailingZipCode");
        }

        /// <summary>
        /// Null and empty string both count as no error, so an ErrorMessage of "" still yields
        /// true.
        /// </summary>
        public bool IsEligible => string.IsNullOrEmpty(ErrorMessage);
        public string ErrorMessage { get; set; }

        public string RenewalIdentificationNumber { get; set; }
        /// <summary>
        /// Kept as a string, as read from the elements, rather than parsed into a date.
        /// </summary>
        public string NewExpirationDate { get; set; }

        public decimal? RenewalFee { get; set; }
        public decimal? RoyaltyFee { get; set; }
        public decimal? AdministrativeFee { get; set; }
        public decimal? PenaltyFee { get; set; }
        public decimal? ConvenienceFee { get; set; }

        public decimal? OneYearTrailerRenewalFee { get; set; }
        public decimal? OneYearTrailerPenaltyFee { get; set; }
        public decimal? OneYearTrailerTotalFee { get; set; }

        public decimal? FourYearTrailerRenewalFee { get; set; }
        public decimal? FourYearTrailerPenaltyFee { get; set; }
        public decimal? FourYearTrailerTotalFee { get; set; }

        public decimal? PermanentTrailerRenewalFee { get; set; }
        public decimal? PermanentTrailerPenaltyFee { get; set; }
        public decimal? PermanentTrailerTotalFee { get; set; }

        public string MailingName { get; set; }
        public string MailingStreet { get; set; }
        public string MailingCity { get; set; }
        public string MailingState { get; set; }
        public string MailingZipCode { get; set; }

        /// <summary>
        /// Missing fees count as zero. Only the trailer total fees are added, not their renewal and
        /// penalty parts, and ConvenienceFee is included here. For example, RenewalFee 30,
        /// PenaltyFee null, ConvenienceFee 2 and OneYearTrailerTotalFee 10 give 42.
        /// </summary>
        public decimal SubTotal =>
            RenewalFee.GetValueOrDefault() +
            PenaltyFee.GetValueOrDefault() +
            RoyaltyFee.GetValueOrDefault() +
            AdministrativeFee.GetValueOrDefault() +
            ConvenienceFee.GetValueOrDefault() +
            OneYearTrailerTotalFee.GetValueOrDefault() +
            FourYearTrailerTotalFee.GetValueOrDefault() +
            PermanentTrailerTotalFee.GetValueOrDefault();
    }
}
