/*
 * Carries one vehicle registration search result together with its credential data: ownership,
 * owner and license details, dates, address, description and charges. A new instance starts as
 * Found, with empty Address and Description objects. SetSearchResult is the one place that
 * replaces the type and fills the matching message in a single call.
 */
using System;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.SelriVex.Constants;

namespace GarviRex.Common.Unified.Features.SelriVex.Domain
{
    public class VehicleRegistrationDto : IProvisionDto, ICredentialSearchResponse<SearchVehicleRegistrationResponseType>
    {
        public Guid? ReferenceId { get; set; }
        public CredentialType Type { get; set; } = CredentialType.LAVehicleRegistrationCertificate;
        /// <summary>
        /// Read-only and derived from SearchResponseType, so it always yields the enum member name,
        /// for example "NameMismatch".
        /// </summary>
        public string IssuerResponseType => SearchResponseType.ToString();
        /// <summary>
        /// The Found default is set without a message, so SearchResponseMessage stays null until
        /// SetSearchResult is called.
        /// </summary>
        public SearchVehicleRegistrationResponseType SearchResponseType { get; set; } = SearchVehicleRegistrationResponseType.Found;
        public Ownership Ownership { get; set; }
        public bool IsEligibleForRenewal { get; set; }
        public bool IsRenewalPending { get; set; }

        public string Number { get; set; }
        public string VIN { get; set; }
        public string DriversLicenseNumber { get; set; }
        public string LicensePlateNumber { get; set; }
        public string PaddedLicensePlateNumber { get; set; }
        public string OwnerName { get; set; }
        public string OwnerNameExtension { get; set; }
        public string NameCode2 { get; set; }
        public string Name2 { get; set; }
        public string Flags { get; set; }
        public bool IsSecondaryOwner { get; set; }
        public string Barcode { get; set; }
        public string SearchResponseMessage { get; set; }

        public DateTimeOffset? TransactionTypeADate { get; set; }
        public DateTimeOffset? TransactionTypeBDate { get; set; }
        public DateTimeOffset? AcquiredDate { get; set; }
        /// <summary>
        /// Unlike the other dates on this type, ExpirationDate is non-nullable, so it holds
        /// DateTimeOffset.MinValue when nothing sets it.
        /// </summary>
        public DateTimeOffset ExpirationDate { get; set; }
        public DateTimeOffset? LastRenewalDate { get; set; }
        public DateTimeOffset? LastRenewalProcessUtc { get; set; }
        public string CertificateImage { get; set; }

        /// <summary>
        /// Address and Description start as new empty objects, so readers can reach their
        /// properties without a null check unless a caller assigns null.
        /// </summary>
        public VehicleRegistrationAddress Address { get; set; } = new VehicleRegistrationAddress();
        public VehicleRegistrationDescription Description { get; set; } = new VehicleRegistrationDescription();

        public string Taxes { get; set; }
        public string Fees { get; set; }
        public string TotalCharge { get; set; }
        public bool IsRemovedByUser { get; set; }
        public DateTimeOffset? UpdatedDateUtc { get; set; }
        public DateTimeOffset? ImportCreatedDateUtc { get; set; }
        /// <summary>
        /// The message is looked up before the type is stored, so an unmapped type throws and
        /// leaves both properties unchanged. Returning this lets the call be chained onto
        /// construction.
        /// </summary>
        public VehicleRegistrationDto SetSearchResult(SearchVehicleRegistrationResponseType type)
        {
            this.SearchResponseMessage = SearchVehicleRegistrationResponseMessageHelper.GetMessageFromType(type);
            this.SearchResponseType = type;
            return this;
        }
    }
}
