/*
 * Keeps a local credential cache in step with a remote API, and wraps each credential call in a
 * loading indicator and error dialogs. Most server calls send a request signed with the current
 * user's device private key through ApiService, decrypt the reply with the same key, and store the
 * clear-text credential in the cache as JSON, together with its reference id, type, ownership and
 * metadata. FetchCredentialList reads the cache first. When online and not cache-only, it then
 * reconciles the cache with the server list by adding stub entries and deleting entries the server
 * no longer has. FetchCredentialListAndDetails then fills in those stubs by fetching each
 * credential. Every RequestConfig controls whether the indicator is shown and hidden and whether
 * errors are displayed, and each method that calls ShowLoading calls HideLoading on each of its
 * return paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Common.Unified;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Helpers;
using GarviRex.Common.Unified.Features.Credentials.Network;
using GarviRex.Common.Unified.Features.Renewals;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.Credentials.Helpers;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using Newtonsoft.Json;

namespace GarviRex.Forms.Credentials.Services
{
    public class CredentialService : ICredentialService
    {
        /// <summary>
        /// Local store of credentials. Entries are removed by reference id plus type and written
        /// through CreateOrUpdate.
        /// </summary>
        readonly ICredentialCacheService cacheService;
        readonly ApiService apiService;

        public CredentialService(ICredentialCacheService cacheService, ApiService apiService)
        {
            this.cacheService = cacheService;
            this.apiService = apiService;
        }

        /// <summary>
        /// Counts cached credentials per type from an unfiltered FetchCredentialList call, so it
        /// may reconcile with the server first. Vehicle registrations also count entries whose
        /// ShouldShowExpired is true. For example, three registrations with one expired give Count
        /// 3 and ExpiredOrExpiringCount 1.
        /// </summary>
        public async Task<CredentialSummaryModel> GetSummary(RequestConfig config)
        {
            var assets = await this.FetchCredentialList(config);

            // An empty list yields a summary built with its default constructor.
            if (assets?.Count <= 0)
            {
                return new CredentialSummaryModel();
            }

            return new CredentialSummaryModel
            {
                HealthCard = new CredentialSummaryItemModel(assets.Count(x => x.Type == CredentialType.LAHealthCard)),
                ConcealedCarryPermit = new CredentialSummaryItemModel(assets.Count(x => x.Type == CredentialType.LAConcealedCarryPermit)),
                MedicaidCard = new CredentialSummaryItemModel(assets.Count(x => x.Type == CredentialType.LAMedicaidCard)),
                VehicleRegistration = new CredentialSummaryItemModel
                {
                    Count = assets.Count(x => x.Type == CredentialType.LAVehicleRegistrationCertificate),
                    ExpiredOrExpiringCount = assets.Count(x => x.Type == CredentialType.LAVehicleRegistrationCertificate && x.ShouldShowExpired()),
                }
            };
        }

        /// <summary>
        /// Fetches one credential with a signed query and caches the decrypted clear text. It
        /// returns null without touching the cache when the query fails, or when the server returns
        /// a different type.
        /// </summary>
        public async Task<CredentialCacheModel> FetchCredential(RequestConfig config, Guid referenceId, CredentialType type)
        {
            ShowLoading(config);

            var request = BuildSignedRequest(nameof(CredentialRequestDto), new CredentialRequestDto(referenceId, type));
            var response = await ExecuteSignedQuery<CredentialDto>(x => x.GetCredential(referenceId, type, request), config);

            if (response == null || response.HasErrors || response.Result == null)
            {
                HideLoading(config);
                return null;
            }

            var serverCredential = response.Result;

            if (serverCredential == null)
            {
                HideLoading(config);
                return null;
            }

            // A reply whose type differs from the requested type is discarded instead of being
            // cached under the wrong type.
            if (serverCredential.ClearText.Type != type)
            {
                HideLoading(config);
                return null;
            }

            // Data holds the full serialized credential, which turns a stub entry created by
            // FetchCredentialList into a complete one.
            var cache = await this.cacheService.CreateOrUpdate(new CredentialCacheModel
            {
                Type = serverCredential.ClearText.Type,
                Ownership = serverCredential.ClearText.Ownership.ToString(),
                ReferenceId = serverCredential.ClearText.ReferenceId.Value,
                Data = JsonConvert.SerializeObject(serverCredential.ClearText),
                Metadata = GetMetadata(serverCredential.ClearText)
            });

            HideLoading(config);

            return cache;
        }

        /// <summary>
        /// Replaces every cached credential of one type with the server's list for that type. An
        /// empty server list clears the type. A list containing any other type leaves the cache
        /// untouched.
        /// </summary>
        private async Task FetchAllCredentialsOfType(RequestConfig config, CredentialType type)
        {
            ShowLoading(config);

            var request = BuildSignedRequest(nameof(CredentialListRequestDto), new CredentialListRequestDto(type));
            var response = await ExecuteSignedQuery<List<CredentialDto>>(x => x.GetAllCredentialsByType(type, request), config);

            if (response == null || response.HasErrors || response.Result == null)
            {
                HideLoading(config);
                return;
            }

            var serverCredentials = response.Result;

            if (serverCredentials == null)
            {
                HideLoading(config);
                return;
            }

            //1. If there are no server credentials, delete all from local cache
            //2. if credentials don't match, do not cache them
            //3. store server credentials into cache
            if (!serverCredentials.ClearText.Any())
            {
                await DeleteCachedCredentialsByType(type);

                HideLoading(config);
                return;
            }

            if (serverCredentials.ClearText.Any(x => x.Type != type))
            {
                HideLoading(config);
                return;
            }

            // Existing entries of the type are removed before writing, so credentials no longer
            // returned by the server do not stay in the cache.
            await DeleteCachedCredentialsByType(type);

            foreach (var credential in serverCredentials.ClearText)
            {
                await this.cacheService.CreateOrUpdate(new CredentialCacheModel
                {
                    Type = credential.Type,
                    Ownership = credential.Ownership.ToString(),
                    ReferenceId = credential.ReferenceId.Value,
                    Data = JsonConvert.SerializeObject(credential),
                    Metadata = GetMetadata(credential)
                });
            }

            HideLoading(config);
        }

        /// <summary>
        /// Returns cached credentials, optionally filtered by type. When online and not cache-only,
        /// it reconciles them with the server list, matching entries by ReferenceId alone.
        /// </summary>
        public async Task<List<CredentialCacheModel>> FetchCredentialList(RequestConfig config, CredentialType? type = null)
        {
            var cachedCredentials = await this.cacheService.List(type);

            if (App.IsOnline && !config.CacheOnly)
            {
                bool hasChanges = false;

                ShowLoading(config);

                var serverCredentials = await this.ExecuteApiRequest(x => x.GetCredentialList(), config);

                // A null server list, from being offline or from an error in ExecuteApiRequest,
                // returns the cache as read, with nothing changed.
                if (serverCredentials == null)
                {
                    HideLoading(config);
                    return cachedCredentials;
                }
                //1. find all credentials on server that are not in local storage and create them in local stoage
                //2. find all credentials in local storage that are not on server and delete them locally
                foreach (var credential in serverCredentials)
                {
                    // New entries are stubs holding only Type and ReferenceId, with no Data or
                    // Metadata until FetchCredential fills them in.
                    if (cachedCredentials.FirstOrDefault(x => x.ReferenceId == credential.ReferenceId) == null)
                    {
                        hasChanges = true;
                        await this.cacheService.CreateOrUpdate(new CredentialCacheModel
                        {
                            Type = credential.Type,
                            ReferenceId = credential.ReferenceId,
                        });
                    }
                }

                foreach (var credential in cachedCredentials)
                {
                    if (serverCredentials.FirstOrDefault(x => x.ReferenceId == credential.ReferenceId) == null)
                    {
                        hasChanges = true;
                        await this.cacheService.Delete(credential.ReferenceId, credential.Type);
                    }
                }

                // The cache is re-read only when something was added or removed. For example, with
                // A and B cached and B and C on the server, C is added as a stub, A is deleted,
                // and the re-read returns B and C.
                if (hasChanges)
                {
                    cachedCredentials = await this.cacheService.List(type);
                }

                HideLoading(config);
            }

            return cachedCredentials;
        }

        /// <summary>
        /// Lists credentials of one type, then fetches details for each one that is expired or
        /// missing details. It lists again so the returned models carry the freshly cached Data.
        /// </summary>
        public async Task<List<CredentialCacheModel>> FetchCredentialListAndDetails(RequestConfig config, CredentialType type)
        {
            var credentials = await this.FetchCredentialList(config, type);
            var credentialsToFetch = credentials.Where(x => x.IsExpiredOrMissingDetails()).ToList();

            foreach (var credential in credentialsToFetch)
            {
                // Each detail fetch uses RequestConfig.Background instead of the caller's config.
                await FetchCredential(RequestConfig.Background, credential.ReferenceId, type);
            }

            credentials = await this.FetchCredentialList(config, type);

            return credentials;
        }

        /// <summary>
        /// Provisions one credential with a signed command and caches it when it matches the
        /// requested type and ownership. The loading indicator is hidden before any dialog appears.
        /// </summary>
        public async Task<CredentialCacheModel> Provision(RequestConfig config, ProvisionCredentialDto dto)
        {
            ShowLoading(config);

            var request = BuildSignedRequest(nameof(ProvisionCredentialDto), dto);
            var response = await ExecuteSignedCommand<CredentialDto>(x => x.Provision(request), config);

            HideLoading(config);

            if (response == null)
            {
                return null;
            }

            // An errored response can only arrive here from the decrypt step, because
            // ExecuteSignedCommand returns null for server errors and keeps a post-decrypt error
            // response only when its Result is present.
            if (response.HasErrors)
            {
                if (config.ShowErrors)
                {
                    await DialogService.ShowError(string.Join(", ", response.Errors.Select(x => x.ErrorMessage)));
                }
                return null;
            }

            CredentialDto credential = response.Result?.ClearText;

            if (credential == null)
            {
                return null;
            }

            // StoreProvisionResult checks the reply against dto.Type and dto.Ownership before
            // caching it.
            return await StoreProvisionResult(config, credential, dto.Type, dto.Ownership);
        }

        /// <summary>
        /// Provisions every credential of dto.Type at once and rebuilds the cache for that type
        /// from the reply. The returned list may contain null entries for credentials that failed
        /// the type or ownership check.
        /// </summary>
        public async Task<List<CredentialCacheModel>> ProvisionAll(RequestConfig config, ProvisionAllCredentialsDto dto)
        {
            ShowLoading(config);

            var request = BuildSignedRequest(nameof(ProvisionAllCredentialsDto), dto);
            var response = await ExecuteSignedCommand<List<CredentialDto>>(x => x.ProvisionAll(request), config);
            
            if (response == null)
            {
                HideLoading(config);
                return null;
            }

            if (response.HasErrors)
            {
                if (config.ShowErrors)
                {
                    await DialogService.ShowError(string.Join(", ", response.Errors.Select(x => x.ErrorMessage)));
                }
                HideLoading(config);
                return null;
            }

            var credentials = response.Result?.ClearText;

            if (credentials == null)
            {
                HideLoading(config);
                return null;
            }

            // The cached credentials of this type are cleared only once a usable response has
            // arrived, so a null or errored response leaves the cache for dto.Type as it was.
            await DeleteCachedCredentialsByType(dto.Type);

            List<CredentialCacheModel> results = new List<CredentialCacheModel>();

            foreach (var credential in credentials)
            {
                // Each credential is expected to have Ownership.Self. A credential with any other
                // ownership shows an error and contributes a null.
                results.Add(await StoreProvisionResult(config, credential, dto.Type, GarviRex.Common.Unified.Features.Credentials.Ownership.Self));
            }

            HideLoading(config);

            return results;
        }

        /// <summary>
        /// Returns a model holding only Data, with nothing cached, when the credential has no
        /// reference id. It shows an error dialog and returns null when the type or ownership
        /// differs, whatever config.ShowErrors says. Otherwise it caches the credential and returns
        /// the stored model.
        /// </summary>
        private async Task<CredentialCacheModel> StoreProvisionResult(RequestConfig config, CredentialDto credential, CredentialType type, GarviRex.Common.Unified.Features.Credentials.Ownership ownership)
        {
            if (!credential.ReferenceId.HasValue)
            {
                return new CredentialCacheModel
                {
                    Data = JsonConvert.SerializeObject(credential)
                };
            }

            if (credential.Type != type || credential.Ownership != ownership)
            {
                await DialogService.ShowError("There was an error with the response received from the server.");
                return null;
            }

            var cache = await this.cacheService.CreateOrUpdate(new CredentialCacheModel
            {
                Ownership = credential.Ownership.ToString(),
                ReferenceId = credential.ReferenceId.Value,
                Type = credential.Type,
                Data = JsonConvert.SerializeObject(credential),
                Metadata = GetMetadata(credential)
            });

            return cache;
        }

        /// <summary>
        /// Runs a signed search and returns its result without writing to the cache. A null command
        /// response or a missing credential gives null.
        /// </summary>
        public async Task<CredentialCacheModel> Search(RequestConfig config, ProvisionCredentialDto dto)
        {
            ShowLoading(config);

            var request = BuildSignedRequest(nameof(ProvisionCredentialDto), dto);
            var response = await ExecuteSignedCommand<CredentialDto>(x => x.Search(request), config);
            var credential = response?.Result?.ClearText;

            if (credential == null)
            {
                HideLoading(config);
                return null;
            }

            // A credential that comes with errors is returned with Data only, so its ReferenceId
            // keeps the Guid default, which is empty.
            if (response.HasErrors)
            {
                HideLoading(config);
                return new CredentialCacheModel()
                {
                    Data = JsonConvert.SerializeObject(credential),
                };
            }

            // Guid.Empty marks a search result that has not been provisioned. It is not cached.
            HideLoading(config);
            return new CredentialCacheModel
            {
                ReferenceId = Guid.Empty,
                Ownership = credential.Ownership.ToString(),
                Type = credential.Type,
                Data = JsonConvert.SerializeObject(credential)
            };
        }

        /// <summary>
        /// With CacheOnly, only the local entry is removed. Otherwise the server is asked to delete
        /// first, and the cache entry is removed only when the server confirms with true.
        /// </summary>
        public async Task<bool> Delete(RequestConfig config, Guid referenceId, CredentialType type)
        {
            ShowLoading(config);

            if (config.CacheOnly)
            {
                HideLoading(config);
                return await this.cacheService.Delete(referenceId, type);
            }

            // The lookup uses FetchCredentialList, so the cache may be reconciled with the server
            // before the credential is searched for.
            var credentials = await this.FetchCredentialList(RequestConfig.Background, type);
            var credential = credentials.FirstOrDefault(x => x.Type == type && x.ReferenceId == referenceId);

            // A credential that is not found, even after reconciliation, counts as already deleted
            // and returns true.
            if (credential == null)
            {
                HideLoading(config);
                return true;
            }

            var request = BuildSignedRequest(nameof(CredentialRequestDto), new CredentialRequestDto(referenceId, type));
            var response = await ExecuteSignedCommand<bool>(x => x.CredentialDelete(referenceId, type, request), config);

            if (response == null || response.HasErrors || response.Result == null)
            {
                HideLoading(config);
                return false;
            }

            if (response.Result.ClearText)
            {
                HideLoading(config);
                return await this.cacheService.Delete(referenceId, type);
            }

            HideLoading(config);

            return false;
        }

        /// <summary>
        /// Reads a credential's status elements from the server and applies them to the cached
        /// entry. It returns null when there is no response, no elements, no parsable Action, or no
        /// cached entry for the credential.
        /// </summary>
        public async Task<CredentialStatusResult> FetchStatus(RequestConfig config, Guid referenceId, CredentialType type)
        {
            ShowLoading(config);

            var request = BuildSignedRequest(nameof(CredentialRequestDto), new CredentialRequestDto(referenceId, type));
            var response = await ExecuteSignedQuery<List<CredentialDataElementDto>>(x => x.GetCredentialStatus(referenceId, type, request), config);

            if (response == null)
            {
                HideLoading(config);
                return null;
            }

            var statuses = response.Result?.ClearText;

            if (statuses == null || !statuses.Any())
            {
                HideLoading(config);
                return null;
            }

            var actionValue = statuses.GetElementValue("Action");

            if (actionValue == null || string.IsNullOrEmpty(actionValue))
            {
                HideLoading(config);
                return null;
            }

            // Parsing ignores case, so any casing of a CredentialAction member name is accepted.
            // Any other value ends the call with null.
            if (!Enum.TryParse(actionValue, true, out CredentialAction action))
            {
                HideLoading(config);
                return null;
            }

            var cache = await this.cacheService.Get(referenceId, type);

            if (cache == null)
            {
                HideLoading(config);
                return null;
            }

            // Disassociate removes the local entry through Delete and returns without reading
            // RenewalStatus.
            if (action == CredentialAction.Disassociate)
            {
                await this.Delete(RequestConfig.Cached, referenceId, type);
                HideLoading(config);
                return new CredentialStatusResult
                {
                    Action = action,
                    ReferenceId = cache.ReferenceId
                };
            }

            var renewalStatus = statuses.GetElementValue("RenewalStatus");

            // Stub entries without Data are not rewritten, but the status result is still
            // returned.
            if (!string.IsNullOrEmpty(cache.Data))
            {
                var credential = JsonConvert.DeserializeObject<CredentialDto>(cache.Data);

                if (credential == null)
                {
                    HideLoading(config);
                    return null;
                }

                if (!string.IsNullOrEmpty(renewalStatus))
                {
                    // RenewalStatus is merged only when the server sent a non-empty value, while
                    // Action is always written. Both are stored in the cached credential's element
                    // list.
                    credential.Elements.AddOrUpdateElement(new CredentialDataElementDto("RenewalStatus", renewalStatus));
                }
                credential.Elements.AddOrUpdateElement(new CredentialDataElementDto("Action", action.ToString()));

                cache.Data = JsonConvert.SerializeObject(credential);

                await this.cacheService.CreateOrUpdate(cache);
            }

            HideLoading(config);

            return new CredentialStatusResult
            {
                Action = action,
                RenewalStatus = renewalStatus,
                ReferenceId = cache.ReferenceId
            };
        }

        /// <summary>
        /// Asks the server for renewal eligibility through the unsigned, unencrypted path and
        /// passes the result through unchanged. It returns null when ExecuteApiRequest returns
        /// nothing.
        /// </summary>
        public async Task<CredentialRenewalEligibilityDto> GetRenewalEligibility(RequestConfig config, Guid referenceId, CredentialType type) 
        {
            ShowLoading(config);

            CredentialRenewalDto renewalDto = new CredentialRenewalDto()
            {
                ReferenceId = referenceId, Type = type
            };

            var response = await ExecuteApiRequest(x => x.GetCredentialRenewalEligibility(referenceId, type, renewalDto), config);

            if (response == null)
            {
                HideLoading(config);
                return null;
            }

            HideLoading(config);
            return response;
        }

        /// <summary>
        /// Requests a device key challenge with a signed command and returns the decrypted payload.
        /// It returns null on any failure, showing the errors first when config allows.
        /// </summary>
        public async Task<CredentialDeviceKeyChallengeResponseDto> GetDeviceKeyChallenge(RequestConfig config, CredentialDeviceKeyChallengeRequestDto dto)
        {
            ShowLoading(config);

            var request = BuildSignedRequest(nameof(CredentialDeviceKeyChallengeRequestDto), dto);
            var response = await ExecuteSignedCommand<CredentialDeviceKeyChallengeResponseDto>(x => x.DeviceKeyChallenge(request), config);

            if (response == null)
            {
                HideLoading(config);
                return null;
            }

            if (response.HasErrors)
            {
                HideLoading(config);
                if (config.ShowErrors)
                {
                    await DialogService.ShowError(string.Join(", ", response.Errors.Select(x => x.ErrorMessage)));
                }
                return null;
            }

            HideLoading(config);

            return response.Result?.ClearText;
        }

        /// <summary>
        /// Unsigned call path that returns the unwrapped Result, or default on a null or errored
        /// response. Unlike the signed paths, when offline it only shows the no-internet message
        /// and still makes the call.
        /// </summary>
        async Task<T> ExecuteApiRequest<T>(System.Linq.Expressions.Expression<System.Func<IApiClient, Task<GarviRex.Common.Unified.Compatibility.CommandResultBase<T>>>> apiCall, RequestConfig config)
        {
            if (!App.IsOnline && config.ShowErrors)
            {
                await DialogService.ShowError(Constants.Error.NoInternet);
            }

            var response = await this.apiService.Execute(apiCall);

            if (response == null)
            {
                if (config.ShowErrors)
                {
                    await DialogService.ShowError("There was an error receiving a response from the server.");
                }
                return default;
            }

            if (response.HasErrors)
            {
                if (config.ShowErrors)
                {
                    await DialogService.ShowError(string.Join(", ", response.Errors.Select(x => x.ErrorMessage)));
                }
                return default;
            }

            return response.Result;
        }

        /// <summary>
        /// Signed command path. It returns null when offline, when the response is missing, or when
        /// the server reports errors. Otherwise it decrypts Result into T using the device private
        /// key.
        /// </summary>
        async Task<GarviRex.Common.Unified.Compatibility.CommandResultBase<EncryptedResponse<T>>> ExecuteSignedCommand<T>(System.Linq.Expressions.Expression<System.Func<IApiClient, Task<GarviRex.Common.Unified.Compatibility.CommandResultBase<EncryptedResponse<T>>>>> apiCall, RequestConfig config)
        {
            if (!App.IsOnline)
            {
                if (config.ShowErrors)
                {
                    await DialogService.ShowError(Constants.Error.NoInternet);
                }
                return null;
            }

            var response = await this.apiService.Execute(apiCall);

            if (response == null)
            {
                if (config.ShowErrors)
                {
                    await DialogService.ShowError("There was an error receiving a response from the server.");
                }
                return null;
            }

            if (response.HasErrors)
            {
                if (config.ShowErrors)
                {
                    await DialogService.ShowError(string.Join(", ", response.Errors.Select(x => x.ErrorMessage)));
                }
                return null;
            }

            // Decrypt applies the RSA decryption and then JSON deserialization into T to the
            // encrypted payload. Errors seen afterwards are checked separately below.
            response.Result?.Decrypt(x => global::Common.Crypto.RsaHelper.Decrypt(App.CurrentUserState.UserDevicePrivateKey, x), JsonConvert.DeserializeObject<T>);
            
            if (response.HasErrors)
            {
                if (config.ShowErrors)
                {
                    await DialogService.ShowError(string.Join(", ", response.Errors.Select(x => x.ErrorMessage)));
                }
                // When decryption leaves errors but Result exists, the response is returned so
                // callers can inspect HasErrors. Without a Result the caller gets null.
                return response.Result != null ? response : null;
            }

            return response;
        }

        /// <summary>
        /// Signed query path. It differs from ExecuteSignedCommand in that a server error returns
        /// the undecrypted response, not null, leaving callers to check HasErrors. It also does not
        /// re-check errors after decrypting.
        /// </summary>
        async Task<GarviRex.Common.Unified.Compatibility.CommandResultBase<EncryptedResponse<T>>> ExecuteSignedQuery<T>(System.Linq.Expressions.Expression<System.Func<IApiClient, Task<GarviRex.Common.Unified.Compatibility.CommandResultBase<EncryptedResponse<T>>>>> apiCall, RequestConfig config)
        {
            if (!App.IsOnline)
            {
                if (config.ShowErrors)
                {
                    await DialogService.ShowError(Constants.Error.NoInternet);
                }
                return null;
            }

            var response = await this.apiService.Execute(apiCall);

            if (response == null)
            {
                if (config.ShowErrors)
                {
                    await DialogService.ShowError("There was an error receiving a response from the server.");
                }
                return null;
            }

            if (response.HasErrors)
            {
                if (config.ShowErrors)
                {
                    await DialogService.ShowError(string.Join(", ", response.Errors.Select(x => x.ErrorMessage)));
                }
                return response;
            }
            response.Result?.Decrypt(x => global::Common.Crypto.RsaHelper.Decrypt(App.CurrentUserState.UserDevicePrivateKey, x), JsonConvert.DeserializeObject<T>);
            
            return response;
        }

        /// <summary>
        /// Wraps a DTO for a signed call. IntendedResource receives the DTO type name passed by
        /// callers, and PublicKey is derived from the same device private key that signs the
        /// request.
        /// </summary>
        private SignedRequest<T> BuildSignedRequest<T>(string intendedResource, T dto)
        {
            var request = new SignedRequest<T>
            {
                IntendedResource = intendedResource,
                PublicKey = global::Common.Crypto.RsaHelper.GetPublicKey(App.CurrentUserState.UserDevicePrivateKey),
                Json = JsonConvert.SerializeObject(dto)
            };
            // Sign is called only after all three properties are set, with a callback that signs a
            // hash using the device private key.
            request.Sign(x => global::Common.Crypto.RsaHelper.SignHash(App.CurrentUserState.UserDevicePrivateKey, x));
            return request;
        }

        /// <summary>
        /// Lists the cached entries of one type and deletes them one at a time by reference id.
        /// </summary>
        async Task DeleteCachedCredentialsByType(CredentialType type)
        {
            var credentials = await this.cacheService.List(type);
            foreach(var credential in credentials)
            {
                await this.cacheService.Delete(credential.ReferenceId, type);
            }
        }

        /// <summary>
        /// Showing and hiding are separate flags, so a config can open an indicator and leave it
        /// for a later call to close.
        /// </summary>
        void ShowLoading(RequestConfig config)
        {
            if (config.ShowLoading)
            {
                DialogService.ShowLoading(config.LoadingMessage);
            }
        }

        void HideLoading(RequestConfig config)
        {
            if (config.HideLoading)
            {
                DialogService.HideLoading();
            }
        }

        /// <summary>
        /// Only Medicaid cards get metadata: the FirstName and LastName element values joined by a
        /// space. A missing element becomes empty, so only FirstName "A" gives "A ". Every other
        /// type gets an empty string.
        /// </summary>
        private string GetMetadata(CredentialDto credential)
        {
            var metadata = string.Empty;
            if (credential.Type == CredentialType.LAMedicaidCard)
            {
                metadata = (credential.Elements.FirstOrDefault(x => x.Name == "FirstName")?.Value ?? string.Empty) + " " +
                    (credential.Elements.FirstOrDefault(x => x.Name == "LastName")?.Value ?? string.Empty);
            }

            return metadata;
        }
    }
}
