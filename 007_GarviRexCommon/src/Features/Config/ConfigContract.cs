using GarviRex.Common.Features.HealthCards;
using GarviRex.Common.Features.VerifyYou;

namespace GarviRex.Common.Features.Config;

/// <summary>
/// App settings delivered from the server. Obsolete members stay so payloads from older clients and
/// servers still bind.
/// </summary>
public class ConfigContract
{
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

    /// <summary>
    /// Point to the DMV about page.
    /// </summary>
    public string AboutUrl { get; set; }

    /// <summary>
    /// Point to wallet help page.
    /// </summary>
    public string HelpUrl { get; set; }

    /// <summary>
    /// The title for the share action.
    /// </summary>
    public string ShareTitle { get; set; }

    /// <summary>
    /// The freetext block for the share action.
    /// </summary>
    public string ShareText { get; set; }

    /// <summary>
    /// The URL for the share action.
    /// </summary>
    public string ShareUrl { get; set; }

    /// <summary>
    /// Renewal and duplicate texts are shown as eligibility rules and certification statements in
    /// their flows.
    /// </summary>
    public string RenewalEligibilityRequirements { get; set; }

    public string RenewalCertifyConditions { get; set; }

    public string DuplicateEligibilityRequirements { get; set; }

    public string DuplicateCertifyConditions { get; set; }

    /// <summary>
    /// Still serialized; clients should not rely on it.
    /// </summary>
    [Obsolete("Removed in version 2.0.26")]
    public bool WildlifeCardEnabled { get; set; }

    public string WildlifeAccountUrl { get; set; }

    public string WildlifeCallPhoneNumber { get; set; }

    public string WildlifeTextToTagNumber { get; set; }

    /// <summary>
    /// Null and empty both mean the user is not a VerifyYou Pro customer.
    /// </summary>
    public List<VerifyYouProCompanyContract> VerifyYouProCompanies { get; set; }

    /// <summary>
    /// Computed from the list, so it is false until VerifyYouProCompanies is set with at least one
    /// entry.
    /// </summary>
    public bool IsVerifyYouProCustomer => VerifyYouProCompanies?.Any() ?? false;

    /// <summary>
    /// The JWKs for all trusted credential issuers.
    /// </summary>
    public Dictionary<string, JwkDto> TrustedIssuers { get; set; }
}
