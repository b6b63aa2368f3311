/*
 * Declares the app's HTTP endpoints for the Refit library, which builds the implementation from
 * the attributes. Each verb attribute gives the HTTP method and a path relative to the client's
 * base address, and the awaited Task yields the response deserialized into the return type. Most
 * calls come back wrapped in CommandResultBase or ValidatedQueryResult, while a few return a bare
 * contract, a string or raw HttpContent. Credential calls send a SignedRequest body and receive an
 * EncryptedResponse. Several features come as paired or staged endpoints, such as device-login and
 * complete-device-login, or the credential renewal eligibility, payment-token and purchase routes.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified;
using GarviRex.Common.Unified.Features.Authentication;
using GarviRex.Common.Unified.Features.Config;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Network;
using GarviRex.Common.Unified.Features.FaceTec;
using GarviRex.Common.Unified.Features.FacialMatch;
using GarviRex.Common.Unified.Features.FeatureManagement;
using GarviRex.Common.Unified.Features.HealthCards;
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Common.Unified.Features.Mdl;
using GarviRex.Common.Unified.Features.OrganDonor;
using GarviRex.Common.Unified.Features.Renewals;
using GarviRex.Common.Unified.Features.Support;
using GarviRex.Common.Unified.Features.Users;
using GarviRex.Common.Unified.Features.VerifyYou;
using GarviRex.Common.Unified.Features.VerifyYouRemote;
using GarviRex.Common.Unified.Features.Wildlife;
using Refit;

namespace GarviRex.Forms.Network
{
    /// <summary>
    /// Each method maps to one request on its own. Adding an endpoint means adding a method with a
    /// verb attribute, and the method's name is never sent.
    /// </summary>
    public interface IApiClient: IApi
    {
        /// <summary>
        /// Both login calls post the same AuthenticateMobileUserContract, sent as the body, to
        /// different paths, and each returns a LoginContract inside CommandResultBase.
        /// </summary>
        [Post("/mobile-user/device-login")]
        Task<CommandResultBase<LoginContract>> Login(AuthenticateMobileUserContract contract);

        [Post("/mobile-user/complete-device-login")]
        Task<CommandResultBase<LoginContract>> CompleteLogin(AuthenticateMobileUserContract contract);

        /// <summary>
        /// Registration returns an ActivationCodeStatus rather than a login. Only
        /// CompleteRegistration, which takes the same contract type, returns a LoginContract.
        /// </summary>
        [Post("/mobile-user/register-account")]
        Task<CommandResultBase<ActivationCodeStatus>> Register(CreateMobileUserAccountContract contract);

        [Post("/mobile-user/complete-register-account")]
        Task<CommandResultBase<LoginContract>> CompleteRegistration(CreateMobileUserAccountContract contract);

        [Post("/mobile-user/logout")]
        Task<CommandResultBase> Logout();

        [Post("/mobile-user/logout-all")]
        Task<CommandResultBase> LogoutAll();

        [Delete("/mobile-user/delete")]
        Task<CommandResultBase> DeleteAccount();

        [Post("/mobile-user/forgot-password")]
        Task<CommandResultBase> ForgotPassword(string emailAddress);

        [Post("/mobile-user/forgot-email")]
        Task<CommandResultBase<string>> ForgotEmail(ValidatableLicenseContract contract);

        [Post("/mobile-user/verify-new-email-address")]
        Task<CommandResultBase<ActivationCodeStatus>> VerifyNewEmailAddress(ChangeEmailAddressContract contract);

        [Post("/mobile-user/complete-change-email-address")]
        Task<CommandResultBase<ActivationCodeStatus>> CompleteChangeEmailAddress(ChangeEmailAddressContract contract);

        [Post("/mobile-user/change-password")]
        Task<CommandResultBase> ChangePassword(ChangePasswordContract contract);

        [Post("/medical/health-card-assistance")]
        Task<CommandResultBase> SubmitEscalationForm(SubmitHealthCardEscalationFormContract contract);

        /// <summary>
        /// The /license path carries three verbs: GET reads, POST adds from a LicenseContract, and
        /// DELETE removes. The route is the same, so only the attribute tells them apart.
        /// </summary>
        [Get("/license")]
        Task<CommandResultBase<LicenseContract>> GetLicense();

        [Post("/license")]
        Task<CommandResultBase<LicenseContract>> AddLicense(LicenseContract contract);

        [Post("/license/support")]
        Task<CommandResultBase<bool>> SubmitAlreadyLinkedTicket(LicenseContract contract);

        /// <summary>
        /// This is a POST with no parameters, so the request carries no body content.
        /// </summary>
        [Post("/license/details")]
        Task<CommandResultBase<LicenseDetailsContract>> GetLicenseDetails();

        /// <summary>
        /// Returns the raw HttpContent instead of a deserialized contract, leaving the caller to
        /// read the body itself, for example as a stream or as bytes.
        /// </summary>
        [Get("/license/render")]
        Task<HttpContent> GetLicenseRendering();

        [Delete("/license")]
        Task<CommandResultBase> DeleteLicense();

        /// <summary>
        /// Both config GETs return ConfigContract directly with no CommandResultBase wrapper,
        /// unlike the sync-configuration POST further down.
        /// </summary>
        [Get("/config/latest")]
        Task<ConfigContract> GetConfig();

        [Get("/config/sync")]
        Task<ConfigContract> SyncAppConfig();

        /// <summary>
        /// VerifyOther is overloaded. The string version sends the string itself as the body of
        /// /verify-you through [Body], while the VerifyYouProContract version posts to
        /// /verify-you/pro. The overload is chosen by argument type, so a string argument always
        /// reaches the plain path.
        /// </summary>
        [Post("/verify-you")]
        Task<CommandResultBase<VerifyYouContract>> VerifyOther([Body] string request);
        
        [Post("/verify-you/pro")]
        Task<CommandResultBase<VerifyYouContract>> VerifyOther(VerifyYouProContract contract);
        
        [Post("/verify-you/physical-license")]
        Task<CommandResultBase<VerifyYouContract>> VerifyPhysicalLicense(PhysicalLicenseVerifyYouContract contract);
        
        [Post("/config/sync-configuration")]
        Task<CommandResultBase<ConfigurationSyncContract>> SyncConfiguration(ConfigurationSyncContract contract);

        /// <summary>
        /// A GET has no body, so isDuplicateLicense, which matches no path placeholder, is sent as
        /// a query-string parameter. It is false when the caller omits it.
        /// </summary>
        [Get("/renewal/latest")]
        Task<GarviRex.Common.Unified.Compatibility.ValidatedQueryResult<RenewalEligibilityContract>> GetRenewalEligibility(bool isDuplicateLicense = false);

        [Post("/renewal/token")]
        Task<GarviRex.Common.Unified.Compatibility.ValidatedQueryResult<PaymentTokenContract>> GetPaymentToken(RequestPaymentTokenDto dto);

        [Post("/renewal/purchase")]
        Task<CommandResultBase> PurchaseRenewal(CredentialType type);

        /// <summary>
        /// {code} is filled from the parameter of the same name and escaped into the URL. The GET
        /// validates the code, and the POST to the same path sends a
        /// VerifyYouRemoteResponseContract body for that code.
        /// </summary>
        [Get("/verify-you-remote/{code}")]
        Task<CommandResultBase<VerifyYouRemoteContract>> ValidateRemoteVerifyYouCode(string code);

        [Post("/verify-you-remote/{code}")]
        Task<CommandResultBase<VerifyYouRemoteResultContract>> ProcessVerifyYouRemoteCode(
            string code, 
            VerifyYouRemoteResponseContract contract);

        /// <summary>
        /// This is the same GET-then-POST pair as the code routes, keyed by a link token instead of
        /// a code.
        /// </summary>
        [Get("/verify-you-remote-link/{token}")]
        Task<CommandResultBase<VerifyYouRemoteContract>> ValidateRemoteVerifyYouLink(string token);

        [Post("/verify-you-remote-link/{token}")]
        Task<CommandResultBase<VerifyYouRemoteResultContract>> ProcessVerifyYouRemoteLink(
            string token, 
            VerifyYouRemoteResponseContract contract);

        [Post("/verify-you/smart-health-card")]
        Task<CommandResultBase> LogVerifyYouHealthCardScan(ScannedHealthCardDto contract);
        
        [Get("/wildlife/card")]
        Task<GarviRex.Common.Unified.Compatibility.ValidatedQueryResult<WildlifeCardDto>> GetWildlifeCard();
        
        [Post("/wildlife/dashboard")]
        Task<CommandResultBase<string>> GetWildlifeDashboardUrl(
            WildlifeLoginRequestDto wildlifeLoginRequestDto);
        
        [Post("/wildlife/validate-now")]
        Task<CommandResultBase<string>> GetWildlifeTagsUrl(
            WildlifeLoginRequestDto wildlifeLoginRequestDto);
        
        [Get("/organ-donor/status")]
        Task<GarviRex.Common.Unified.Compatibility.ValidatedQueryResult<OrganDonorStatusContract>> GetOrganDonorStatus();
        
        [Post("/organ-donor/site-url")]
        Task<string> GetOrganDonorSiteUrl(OrganDonorStatusContract contract);
        
        [Post("/support/vehicle-registration-assistance")]
        Task<CommandResultBase> SubmitVehicleRegistrationSupportRequest(VehicleRegistrationEscalationFormContract contract);
        
        /// <summary>
        /// Returns CredentialListItemDto items without the SignedRequest and EncryptedResponse
        /// wrapping that the fetch, status, delete, provision and search routes use.
        /// </summary>
        [Get("/credential/list")]
        Task<CommandResultBase<List<CredentialListItemDto>>> GetCredentialList();
        
        /// <summary>
        /// {type} and {id} are bound by parameter name, not by position. The parameter order id,
        /// type against the path order type, id is therefore harmless, but renaming either
        /// parameter breaks the binding. dto matches no placeholder and becomes the body.
        /// </summary>
        [Post("/credential/{type}/{id}")]
        Task<CommandResultBase<EncryptedResponse<CredentialDto>>> GetCredential(
            Guid id, 
            CredentialType type, 
            SignedRequest<CredentialRequestDto> dto);
        
        /// <summary>
        /// Fetches every credential of one type. The path has no id, and the encrypted response
        /// wraps a list.
        /// </summary>
        [Post("/credential/getall/{type}")]
        Task<CommandResultBase<EncryptedResponse<List<CredentialDto>>>> GetAllCredentialsByType(
            CredentialType type,
            SignedRequest<CredentialListRequestDto> request);
        
        [Post("/credential/status/{type}/{id}")]
        Task<CommandResultBase<EncryptedResponse<List<CredentialDataElementDto>>>> GetCredentialStatus(
            Guid id, 
            CredentialType type, 
            SignedRequest<CredentialRequestDto> dto
        );
        
        [Post("/credential/delete/{type}/{id}")]
        Task<CommandResultBase<EncryptedResponse<bool>>> CredentialDelete(
            Guid id, 
            CredentialType type, 
            SignedRequest<CredentialRequestDto> dto
        );
        
        /// <summary>
        /// Provision and Search share the SignedRequest&lt;ProvisionCredentialDto&gt; body type but
        /// post to different paths. ProvisionAll uses its own request type and returns a list.
        /// </summary>
        [Post("/credential/provision")]
        Task<CommandResultBase<EncryptedResponse<CredentialDto>>> Provision(SignedRequest<ProvisionCredentialDto> dto);
        
        [Post("/credential/provision-all")]
        Task<CommandResultBase<EncryptedResponse<List<CredentialDto>>>> ProvisionAll(
            SignedRequest<ProvisionAllCredentialsDto> dto
        );
        
        [Post("/credential/search")]
        Task<CommandResultBase<EncryptedResponse<CredentialDto>>> Search(SignedRequest<ProvisionCredentialDto> dto);
        
        /// <summary>
        /// The credential renewal routes send a plain CredentialRenewalDto with no SignedRequest
        /// and return unencrypted results. Eligibility, payment token and purchase all use the same
        /// {type}/{id} binding.
        /// </summary>
        [Post("/credential/renewal/eligibility/{type}/{id}")]
        Task<CommandResultBase<CredentialRenewalEligibilityDto>> GetCredentialRenewalEligibility(
            Guid id, 
            CredentialType type, 
            CredentialRenewalDto dto
        );
        
        [Post("/credential/renewal/payment-token/{type}/{id}")]
        Task<CommandResultBase<PaymentTokenContract>> GetCredentialPaymentToken(
            Guid id, 
            CredentialType type, 
            CredentialRenewalDto dto
        );
        
        [Post("/credential/renewal/purchase/{type}/{id}")]
        Task<CommandResultBase<bool>> SubmitPurchase(
            Guid id, 
            CredentialType type, 
            CredentialRenewalDto dto
        );

        [Post("/credential/challenge")]
        Task<CommandResultBase<EncryptedResponse<CredentialDeviceKeyChallengeResponseDto>>> DeviceKeyChallenge(
            SignedRequest<CredentialDeviceKeyChallengeRequestDto> dto);
        
        [Get("/features")]
        Task<AvailableFeaturesResponseDto> GetFeatures();
        
        /// <summary>
        /// Both FaceTec endpoints are parameterless GETs. The configuration returns
        /// FaceTecConfigurationDto directly, while the session token comes inside
        /// CommandResultBase.
        /// </summary>
        [Get("/config/facetec-keys")]
        Task<FaceTecConfigurationDto> GetFaceTecConfiguration();
        
        [Get("/facial-match/session-token")]
        Task<GarviRex.Common.Unified.Compatibility.CommandResultBase<FaceTecSessionTokenDto>> GetFaceTecSessionToken();
        
        /// <summary>
        /// Posts a signed facial-match body and gets an encrypted result back.
        /// GetFacialMatchStatus, by contrast, only reads a bool.
        /// </summary>
        [Post("/license/facial-match")]
        Task<CommandResultBase<EncryptedResponse<FacialMatchResultDto>>> FacialMatch3D2D(
            SignedRequest<CredentialFacialMatchDto> dto);
        
        [Get("/license/facial-match-status")]
        Task<GarviRex.Common.Unified.Compatibility.CommandResultBase<bool>> GetFacialMatchStatus();
        
        [Post("/license/log-usage")]
        Task<GarviRex.Common.Unified.Compatibility.CommandResultBase<bool>> LogMdlUsage(MdlUsageDto dto);
    }
}
