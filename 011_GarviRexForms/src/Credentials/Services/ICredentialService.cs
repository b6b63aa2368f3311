/*
 * Declares the higher-level credential operations. Every method takes a RequestConfig first, and
 * credential lookups, listing, provisioning and search return CredentialCacheModel values.
 * Summary, status, deletion, renewal eligibility and device key challenge calls return their own
 * result types.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Renewals;
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.Credentials.Network;

namespace GarviRex.Forms.Credentials.Services
{
    public interface ICredentialService
    {
        Task<CredentialSummaryModel> GetSummary(RequestConfig config);
        Task<CredentialCacheModel> FetchCredential(RequestConfig config, Guid referenceId, CredentialType type);
        Task<List<CredentialCacheModel>> FetchCredentialList(RequestConfig config, CredentialType? type = null);
        /// <summary>
        /// Unlike FetchCredentialList, this method requires a type; null is not accepted.
        /// </summary>
        Task<List<CredentialCacheModel>> FetchCredentialListAndDetails(RequestConfig config, CredentialType type);
        Task<CredentialCacheModel> Provision(RequestConfig config, ProvisionCredentialDto dto);
        /// <summary>
        /// Provisioning all credentials yields a list, while Provision yields a single model.
        /// </summary>
        Task<List<CredentialCacheModel>> ProvisionAll(RequestConfig config, ProvisionAllCredentialsDto dto);
        Task<CredentialCacheModel> Search(RequestConfig config, ProvisionCredentialDto dto);
        Task<CredentialStatusResult> FetchStatus(RequestConfig config, Guid referenceId, CredentialType type);
        Task<bool> Delete(RequestConfig config, Guid referenceId, CredentialType type);
        Task<CredentialRenewalEligibilityDto> GetRenewalEligibility(RequestConfig config, Guid referenceId, CredentialType type);
        Task<CredentialDeviceKeyChallengeResponseDto> GetDeviceKeyChallenge(RequestConfig config, CredentialDeviceKeyChallengeRequestDto dto);
    }
}
