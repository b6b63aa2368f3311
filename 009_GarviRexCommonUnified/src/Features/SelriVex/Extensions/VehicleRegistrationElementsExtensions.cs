/*
 * Reads vehicle registration values back out of a list of credential data elements. The element
 * keys come from the DTO, address and description property names via nameof, so renaming one of
 * those properties changes the key looked up here. A separate extension decides whether a search
 * response type can be provisioned. The response type and the two renewal flags fall back to fixed
 * values (Error or false) when their element is missing or unreadable. For the date and generic
 * bool getters, that behaviour is left to the shared credential helpers.
 */
using System;
using System.Collections.Generic;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Helpers;
using GarviRex.Common.Unified.Features.SelriVex.Constants;
using GarviRex.Common.Unified.Features.SelriVex.Features.Flags;
using GarviRex.Common.Unified.Features.SelriVex.Domain;

namespace GarviRex.Common.Unified.Features.SelriVex.Extensions
{
    public static class SearchVehicleRegistrationResponseTypeExtensions
    {
        /// <summary>
        /// Only Found and Provisionable return true; every mismatch, error, duplicate, not-found
        /// and ineligible result returns false.
        /// </summary>
        public static bool IsProvisionable(this SearchVehicleRegistrationResponseType responseType)
        {
            return responseType == SearchVehicleRegistrationResponseType.Found ||
                responseType == SearchVehicleRegistrationResponseType.Provisionable;
        }
    }

    public static class VehicleRegistrationElementsExtensions
    {
        /// <summary>
        /// A missing element and an unparseable one both yield Error, so a stored Error cannot be
        /// told apart from absent data. Parsing ignores case, so "found" gives Found. Enum.TryParse
        /// also accepts numeric text, so "3" parses to the value 3 even when no member is defined
        /// for it.
        /// </summary>
        public static SearchVehicleRegistrationResponseType GetVehicleRegistrationSearchResponseType(this List<CredentialDataElementDto> elements)
        {
            var value = elements.GetElementValue(nameof(VehicleRegistrationDto.SearchResponseType));
            if (value == null) { return SearchVehicleRegistrationResponseType.Error; }

            if (!Enum.TryParse<SearchVehicleRegistrationResponseType>(value, true, out var type))
            {
                return SearchVehicleRegistrationResponseType.Error;
            }

            return type;
        }

        public static string GetVehicleSearchResponseMessage(this List<CredentialDataElementDto> elements)
        {
            return elements.GetElementValue(nameof(VehicleRegistrationDto.SearchResponseMessage));
        }

        /// <summary>
        /// An empty or missing value yields false. bool.TryParse accepts "True" or "false" in any
        /// case and with surrounding whitespace. Any other text, such as "yes" or "1", also yields
        /// false.
        /// </summary>
        public static bool GetIsEligibleForRenewal(this List<CredentialDataElementDto> elements)
        {
            var isEligibleForRenewal = elements.GetElementValue(nameof(VehicleRegistrationDto.IsEligibleForRenewal));

            if (string.IsNullOrEmpty(isEligibleForRenewal))
            {
                return false;
            }

            if (bool.TryParse(isEligibleForRenewal, out var parsedIsEligibleForRenewal))
            {
                return parsedIsEligibleForRenewal;
            }

            return false;
        }

        /// <summary>
        /// Uses the same parsing as GetIsEligibleForRenewal, so a pending renewal stored as "1"
        /// reads as not pending.
        /// </summary>
        public static bool GetIsRenewalPending(this List<CredentialDataElementDto> elements)
        {
            var isRenewalPending = elements.GetElementValue(nameof(VehicleRegistrationDto.IsRenewalPending));

            if (string.IsNullOrEmpty(isRenewalPending))
            {
                return false;
            }

            if (bool.TryParse(isRenewalPending, out var parsedIsRenewalPending))
            {
                return parsedIsRenewalPending;
            }

            return false;
        }

        /// <summary>
        /// Each part is looked up by its bare property name, such as "City", with no prefix tying
        /// the element to the address.
        /// </summary>
        public static VehicleRegistrationAddress GetVehicleRegistrationAddress(this List<CredentialDataElementDto> elements)
        {
            return new VehicleRegistrationAddress
            {
                City = elements.GetElementValue(nameof(VehicleRegistrationAddress.City)),
                State = elements.GetElementValue(nameof(VehicleRegistrationAddress.State)),
                Street = elements.GetElementValue(nameof(VehicleRegistrationAddress.Street)),
                ZipCode = elements.GetElementValue(nameof(VehicleRegistrationAddress.ZipCode))
            };
        }

        /// <summary>
        /// The "Year" element read here is the same one GetYear returns on its own.
        /// </summary>
        public static VehicleRegistrationDescription GetVehicleRegistrationDescription(this List<CredentialDataElementDto> elements)
        {
            return new VehicleRegistrationDescription
            {
                Make = elements.GetElementValue(nameof(VehicleRegistrationDescription.Make)),
                Model = elements.GetElementValue(nameof(VehicleRegistrationDescription.Model)),
                Year = elements.GetElementValue(nameof(VehicleRegistrationDescription.Year)),
                Body = elements.GetElementValue(nameof(VehicleRegistrationDescription.Body)),
                Color = elements.GetElementValue(nameof(VehicleRegistrationDescription.Color)),
                Weight = elements.GetElementValue(nameof(VehicleRegistrationDescription.Weight))
            };
        }

        public static string GetVIN(this List<CredentialDataElementDto> elements)
        {
            return elements.GetElementValue(nameof(VehicleRegistrationDto.VIN));
        }

        public static string GetYear(this List<CredentialDataElementDto> elements)
        {
            return elements.GetElementValue(nameof(VehicleRegistrationDescription.Year));
        }

        public static string GetLicensePlateNumber(this List<CredentialDataElementDto> elements)
        {
            return elements.GetElementValue(nameof(VehicleRegistrationDto.LicensePlateNumber));
        }

        public static string GetDriversLicenseNumber(this List<CredentialDataElementDto> elements)
        {
            return elements.GetElementValue(nameof(VehicleRegistrationDto.DriversLicenseNumber));
        }

        /// <summary>
        /// GetFlags and GetRawFlags read the same Flags element. This one passes the raw text to
        /// VehicleRegistrationFlagsHelper.ParseFlags, so that helper's handling of null decides the
        /// result when the element is absent.
        /// </summary>
        public static List<VehicleRegistrationFlagDto> GetFlags(this List<CredentialDataElementDto> elements)
        {
            var value = elements.GetElementValue(nameof(VehicleRegistrationDto.Flags));

            return VehicleRegistrationFlagsHelper.ParseFlags(value);
        }

        public static string GetRawFlags(this List<CredentialDataElementDto> elements)
        {
            return elements.GetElementValue(nameof(VehicleRegistrationDto.Flags));
        }

        /// <summary>
        /// AcquiredDate, ExpirationDate and LastRenewalDate are all read as non-nullable values,
        /// even though two of them are nullable on the DTO. What these getters return for a missing
        /// or unparseable element depends on GetElementDateTimeOffset.
        /// </summary>
        public static DateTimeOffset GetVehicleAcquiredDate(this List<CredentialDataElementDto> elements)
        {
            return elements.GetElementDateTimeOffset(nameof(VehicleRegistrationDto.AcquiredDate));
        }

        public static DateTimeOffset GetVehicleExpirationDate(this List<CredentialDataElementDto> elements)
        {
            return elements.GetElementDateTimeOffset(nameof(VehicleRegistrationDto.ExpirationDate));
        }

        public static DateTimeOffset GetLastRenewalDate(this List<CredentialDataElementDto> elements)
        {
            return elements.GetElementDateTimeOffset(nameof(VehicleRegistrationDto.LastRenewalDate));
        }

        public static string GetOwnerName(this List<CredentialDataElementDto> elements)
        {
            return elements.GetElementValue(nameof(VehicleRegistrationDto.OwnerName));
        }

        /// <summary>
        /// Uses the generic GetElementValue&lt;bool&gt; rather than the string-and-TryParse path of
        /// the renewal getters, so missing or malformed values follow that helper's rules instead
        /// of defaulting to false here.
        /// </summary>
        public static bool GetIsRemovedByUser(this List<CredentialDataElementDto> elements)
        {
            return elements.GetElementValue<bool>(nameof(VehicleRegistrationDto.IsRemovedByUser));
        }

        /// <summary>
        /// The element key is LastRenewalProcessUtc, not the method's name. The nullable helper
        /// lets an absent value come back as null rather than a default date.
        /// </summary>
        public static DateTimeOffset? GetLastRenewalProcessDate(this List<CredentialDataElementDto> elements)
        {
            return elements.GetElementDateTimeOffsetNullable(nameof(VehicleRegistrationDto.LastRenewalProcessUtc));
        }
    }
}
