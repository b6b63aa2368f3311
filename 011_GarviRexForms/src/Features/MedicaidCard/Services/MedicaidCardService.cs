/*
 * Adapts the generic credential service to LA Medicaid cards. Every fetch, status, provision and
 * delete call is forwarded with the LAMedicaidCard credential type. The cached credential records
 * that come back are turned into MedicaidCardModel objects. Each record's Data string holds JSON
 * for a CredentialDto, and MapToMedicaidCardModel deserializes it. Only when the search result is
 * Found does it also pull out the four card image elements. Provisioning goes the other way,
 * flattening a MedicaidCardProvisionModel into named data elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.Credentials.Helpers;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Features.MedicaidCard.Models;
using GarviRex.Forms.Helpers;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Helpers;
using UnauthenticatedCredentialType = GarviRex.Common.Unified.Features.Credentials.CredentialType;

namespace GarviRex.Forms.Features.MedicaidCard.Services
{
    public class MedicaidCardService : IMedicaidCardService
    {
        private readonly ICredentialService credentialService;

        public MedicaidCardService(ICredentialService credentialService)
        {
            this.credentialService = credentialService;
        }

        /// <summary>
        /// Returns an empty list rather than null when there are no cards, so callers can enumerate
        /// the result directly.
        /// </summary>
        public async Task<List<MedicaidCardModel>> FetchList(RequestConfig config)
        {
            var credentials = await credentialService.FetchCredentialList(config, UnauthenticatedCredentialType.LAMedicaidCard);

            if (credentials == null || credentials.Count <= 0)
            {
                return new List<MedicaidCardModel>();
            }

            // The mapper is lazy, and ToList runs it once. Entries can be null when a record's
            // JSON deserializes to null, or blank models when its Data is empty.
            var mappedResult = MapToMedicaidCardListModel(credentials);

            return mappedResult.ToList();
        }

        public async Task<List<MedicaidCardModel>> FetchListDetails(RequestConfig config)
        {
            var credentials = await credentialService.FetchCredentialListAndDetails(config, UnauthenticatedCredentialType.LAMedicaidCard);

            // Unlike FetchList, no cards gives null here, so callers must null-check before
            // enumerating.
            if (credentials == null || credentials.Count <= 0)
            {
                return null;
            }

            var mappedResult = MapToMedicaidCardListModel(credentials);

            return mappedResult.ToList();
        }

        /// <summary>
        /// Fetches one card from the server and caches it; null when it could not be fetched.
        /// </summary>
        public async Task<MedicaidCardModel> FetchDetails(RequestConfig config, Guid referenceId)
        {
            var credential = await credentialService.FetchCredential(config, referenceId, UnauthenticatedCredentialType.LAMedicaidCard);

            if (credential == null)
            {
                return null;
            }

            return MapToMedicaidCardModel(credential);
        }

        /// <summary>
        /// The credential service stores the fetched status with the cached card.
        /// </summary>
        public Task<CredentialStatusResult> FetchAndUpdateStatus(RequestConfig config, Guid referenceId)
        {
            return credentialService.FetchStatus(config, referenceId, UnauthenticatedCredentialType.LAMedicaidCard);
        }

        public async Task<MedicaidCardModel> Provision(RequestConfig config, MedicaidCardProvisionModel model)
        {
            // ReferenceId is set on the DTO itself and also sent as a data element by
            // GetMedicaidCardProvisionElements.
            var requestModel = new ProvisionCredentialDto
            {
                ReferenceId = model.ReferenceId,
                Type = model.Type,
                Ownership = model.Ownership,
                Number = model.Number,
                Elements = GetMedicaidCardProvisionElements(model)
            };
            var result = await credentialService.Provision(config, requestModel);
            // A null from the credential service is passed on as null;
            // BaseMedicaidCardViewModel.Provision turns that into a generic error dialog.
            if (result == null)
            {
                return null;
            }
            else
            {
                return MapToMedicaidCardModel(result);
            }
        }

        public async Task<bool> Delete(RequestConfig config, Guid referenceId)
        {
            // The inner call always runs with ShowErrors off, and the caller's own ShowErrors flag
            // decides below whether this card-specific dialog appears. Only the listed settings
            // are carried over, so any other RequestConfig property takes its default here.
            var localConfig = new RequestConfig
            {
                ShowErrors = false,
                CacheOnly = config.CacheOnly,
                HideLoading = config.HideLoading,
                LoadingMessage = config.LoadingMessage,
                ShowLoading = config.ShowLoading
            };
            var result = await credentialService.Delete(localConfig, referenceId, UnauthenticatedCredentialType.LAMedicaidCard);

            if (!result && config.ShowErrors)
            {
                await DialogService.ShowError("There was an issue removing this Medicaid Health Plan Card. Please try again.", "Oops", "Close", null, false);
            }

            return result;
        }

        /// <summary>
        /// Lazy: nothing is mapped until the sequence is enumerated.
        /// </summary>
        private IEnumerable<MedicaidCardModel> MapToMedicaidCardListModel(List<CredentialCacheModel> model)
        {
            foreach (var data in model)
            {
                yield return MapToMedicaidCardModel(data);
            }
        }

        /// <summary>
        /// Has three outcomes. No Data (a null record or an empty string) gives a blank model with
        /// no ReferenceId. JSON that deserializes to null gives null. Otherwise it returns a model
        /// keyed by the record, whose fields depend on the search result.
        /// </summary>
        private MedicaidCardModel MapToMedicaidCardModel(CredentialCacheModel model)
        {
            if (string.IsNullOrEmpty(model?.Data))
            {
                return new MedicaidCardModel();
            }

            // Malformed JSON makes JsonConvert throw, and nothing here catches it.
            var deserializedModel = JsonConvert.DeserializeObject<CredentialDto>(model.Data);

            if (deserializedModel == null)
            {
                return null;
            }

            var searchResultType = deserializedModel.CredentialSearchResultType;

            // Any result other than Found keeps the identity, the elements and the server's
            // message. It leaves the image fields and GroupElements unset, so callers check
            // SearchResponseType before showing images.
            if (searchResultType != CredentialSearchResultType.Found)
            {
                return new MedicaidCardModel
                {
                    Type = model.Type,
                    ReferenceId = model.ReferenceId,
                    Ownership = model.Ownership.GetOwnership(),
                    LastUpdatedDateUtc = model.LastUpdatedDateUtc,
                    Elements = deserializedModel.Elements,
                    FullName = model.Metadata,
                    SearchResponseType = searchResultType,
                    SearchResponseMessage = deserializedModel.Elements.GetSearchResponseMessage()
                };
            }

            // A missing image element becomes an empty string, so these four properties are never
            // null on a Found card.
            var certificateImageFront = deserializedModel.Elements.GetElementValue("CertificateImageFront") ?? string.Empty;
            var certificateImageBack = deserializedModel.Elements.GetElementValue("CertificateImageBack") ?? string.Empty;
            var medicaidIdCardFront = deserializedModel.Elements.GetElementValue("MedicaidIdCardFront") ?? string.Empty;
            var medicaidIdCardBack = deserializedModel.Elements.GetElementValue("MedicaidIdCardBack") ?? string.Empty;

            return new MedicaidCardModel
            {
                ReferenceId = model.ReferenceId,
                Type = model.Type,
                Ownership = model.Ownership.GetOwnership(),
                LastUpdatedDateUtc = model.LastUpdatedDateUtc,
                SearchResponseMessage = deserializedModel.Elements.GetSearchResponseMessage(),
                SearchResponseType = deserializedModel.CredentialSearchResultType,
                CertificateImageFront = certificateImageFront,
                CertificateImageBack = certificateImageBack,
                MedicaidIdCardFront = medicaidIdCardFront,
                MedicaidIdCardBack = medicaidIdCardBack,
                Elements = deserializedModel.Elements,
                GroupElements = deserializedModel.DetailDisplayGroups,
                FullName = model.Metadata
            };
        }

        /// <summary>
        /// Builds seven elements in a fixed order, keyed by field name. DateOfBirth is the only one
        /// typed as Date.
        /// </summary>
        private List<CredentialDataElementDto> GetMedicaidCardProvisionElements(MedicaidCardProvisionModel model)
        {
            return new List<CredentialDataElementDto>
            {
                new CredentialDataElementDto("ReferenceId", model.ReferenceId, CredentialDataElementType.String),
                new CredentialDataElementDto("FirstName", model.FirstName, CredentialDataElementType.String),
                new CredentialDataElementDto("LastName", model.LastName, CredentialDataElementType.String),
                new CredentialDataElementDto("DateOfBirth", model.DateOfBirth, CredentialDataElementType.Date),
                new CredentialDataElementDto("SSN", model.SSN, CredentialDataElementType.String),
                new CredentialDataElementDto("ParentReferenceId", model.ParentReferenceId, CredentialDataElementType.String),
                new CredentialDataElementDto("MedicaidCCN", model.MedicaidCCN, CredentialDataElementType.String)
            };
        }
    }
}
