/*
 * Bundles configuration values into one object: help and sharing links, renewal and duplicate
 * wording, wildlife and concealed-carry contact details, feature flags, and lists of trust
 * entries, known vaccinations and hotlines. Several older text properties and one flag remain but
 * are marked Obsolete. IsVerifyYouProCustomer is the only computed member; it is derived from the
 * company list rather than stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarviRex.Common.Unified.Features.DigitalCertificates;
using GarviRex.Common.Unified.Features.HealthCards;
using GarviRex.Common.Unified.Features.HealthCards.CovidSearch;
using GarviRex.Common.Unified.Features.Hotlines;
using GarviRex.Common.Unified.Features.VerifyYou;

namespace GarviRex.Common.Unified.Features.Config
{
    public class ConfigContract
    {
        /// <summary>
        /// Obsolete members keep the type's shape; any code that reads or writes them still
        /// compiles but gets a compiler warning rather than an error.
        /// </summary>
        [Obsolete("Removed in version 1.13.2")]
        public string TermsOfUseContent { get; set; }

        [Obsolete("Replaced with health card")]
        public string VaccinationNotFoundMessage { get; set; }

        [Obsolete("Replaced with health card")]
        public string CovidStatusDisclaimer { get; set; }

        [Obsolete("Replaced with health card")]
        public string CovidUrl { get; set; }

        [Obsolete("Removed in version 1.13.2")]
        public string TermsOfUseHash { get; set; }

        [Obsolete("Removed in version 1.13.2")]
        public string TermsOfUseUrl { get; set; }
        public string AboutUrl { get; set; }
        public string HelpUrl { get; set; }

        public string ShareTitle { get; set; }
        public string ShareText { get; set; }
        public string ShareUrl { get; set; }
        public string RenewalEligibilityRequirements { get; set; }
        public string RenewalCertifyConditions { get; set; }
        public string DuplicateEligibilityRequirements { get; set; }
        public string DuplicateCertifyConditions { get; set; }

        [Obsolete("Removed in version 2.0.26")]
        public bool WildlifeCardEnabled { get; set; }
        public string WildlifeAccountUrl { get; set; }
        public string WildlifeCallPhoneNumber { get; set; }
        public string WildlifeTextToTagNumber { get; set; }
        
        // Optional: Not all versions will have access to licensee
        public List<VerifyYouProCompanyContract> VerifyYouProCompanies { get; set; }
        /// <summary>
        /// Null-safe: a null list and an empty list both give false, so callers need not check
        /// VerifyYouProCompanies first; a single company gives true. It has only a getter, so
        /// changing the list is the only way to change it.
        /// </summary>
        public bool IsVerifyYouProCustomer => VerifyYouProCompanies?.Any() == true;
        
        /// <summary>
        /// Maps a string key to a JwkDto; key lookups use the dictionary's default comparison,
        /// which is ordinal and case-sensitive.
        /// </summary>
        public Dictionary<string, JwkDto> TrustedIssuers { get; set; }
        public bool MdlAllowed { get; set; }
        public bool VRAllowed { get; set; }
        public bool VRRenewalAllowed { get; set; }
        public bool MCOAllowed { get; set; }

        public List<DigitalCertificateTrustContract> DigitalCertificateTrustContracts { get; set; }

        public List<KnownVaccination> KnownVaccinations { get; set; }

        public List<HotlineDto> Hotlines { get; set; }

        public string ConcealedCarryPermitPhoneNumber { get; set; }
        public string ConcealedCarryPermitVerifyUrl { get; set; }
        public string ConcealedCarryPermitRenewalUrl { get; set; }
    }
}
