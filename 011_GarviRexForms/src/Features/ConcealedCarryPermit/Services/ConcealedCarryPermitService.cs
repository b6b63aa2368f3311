/*
 * Adapts the generic credential service to LA concealed carry permits. Provision wraps the request
 * in a ProvisionCredentialDto whose only element is the driver license number. Delete and both
 * fetch methods call the matching credential service method with
 * CredentialType.LAConcealedCarryPermit. Each CredentialCacheModel that comes back passes through
 * MapToConcealedCarryPermitModel, which deserializes the JSON in its Data and reads values by
 * ElementName. Non-Found search results come back as models that carry only the response type and
 * message, which the page view model uses to pick its dialogs. On empty results the two fetch
 * methods differ: FetchPermitsList returns an empty list, while FetchPermitsListAndDetails returns
 * null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Features.ConcealedCarryPermit.Models;
using GarviRex.Forms.Helpers;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Helpers;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Domain;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Extensions;
using GarviRex.Forms.Credentials.Helpers;
using Newtonsoft.Json;


namespace GarviRex.Forms.Features.ConcealedCarryPermit.Services
{
    public class ConcealedCarryPermitService : IConcealedCarryPermitService
    {
        private readonly ICredentialService credentialService;

        public ConcealedCarryPermitService(ICredentialService credentialService)
        {
            this.credentialService = credentialService;
        }
        /// <summary>
        /// Returns null when the credential service returns null; the page view model treats that
        /// as a communication error. Otherwise, the single cached result is mapped.
        /// </summary>
        public async Task<ConcealedCarryPermitModel> Provision(RequestConfig config, ConcealedCarryPermitProvisionModel model)
        {
            var provisionResponse = await credentialService.Provision(config, new ProvisionCredentialDto
            {
                ReferenceId = model.ReferenceId,
                Type = model.Type,
                Ownership = model.Ownership,
                Number = model.Number,
                Elements = new List<CredentialDataElementDto>
                {
                    new CredentialDataElementDto(ElementName.DriversLicenseNumber, model.DriversLicenseNumber)
                }
            });

            if (provisionResponse == null)
            {
                return null;
            }

            return MapToConcealedCarryPermitModel(provisionResponse);
        }
        /// <summary>
        /// The error dialog appears only when the deletion reports false and config.ShowErrors is
        /// set. The bool is returned either way, so callers can still react to it.
        /// </summary>
        public async Task<bool> Delete(RequestConfig config, System.Guid referenceId)
        {

            var result = await credentialService.Delete(config, referenceId, CredentialType.LAConcealedCarryPermit);

            if (!result && config.ShowErrors)
            {
                await DialogService.ShowError("There was an error receiving a response from the server.",
                    "Oops");
            }

            return result;
        }
        /// <summary>
        /// Each cached permit maps one-to-one through the same mapper, so an entry can be a bare
        /// model or null depending on its Data.
        /// </summary>
        public async Task<List<ConcealedCarryPermitModel>> FetchPermitsList(RequestConfig config)
        {
            var permits = await credentialService.FetchCredentialList(config, CredentialType.LAConcealedCarryPermit);

            // A null or empty list returns a new empty list.
            if (permits == null || permits.Count <= 0)
            {
                return new List<ConcealedCarryPermitModel>();
            }

            return permits.Select(MapToConcealedCarryPermitModel).ToList();
        }

        /// <summary>
        /// Unlike FetchPermitsList, a null or empty result gives null here, so callers must check
        /// for null before using the list.
        /// </summary>
        public async Task<List<ConcealedCarryPermitModel>> FetchPermitsListAndDetails(RequestConfig config)
        {
            var permits = await credentialService.FetchCredentialListAndDetails(config, CredentialType.LAConcealedCarryPermit);

            if (permits == null || permits.Count <= 0)
            {
                return null;
            }

            return permits.Select(MapToConcealedCarryPermitModel).ToList();
        }


        /// <summary>
        /// Has three outcomes. Empty or missing Data gives a blank model, a null deserialization
        /// gives null, and otherwise the model is filled according to the search response type.
        /// </summary>
        private ConcealedCarryPermitModel MapToConcealedCarryPermitModel(CredentialCacheModel model)
        {

            if (string.IsNullOrEmpty(model?.Data))
            {
                return new ConcealedCarryPermitModel();
            }

            // Malformed JSON makes JsonConvert throw rather than return null; null comes back for
            // input such as the JSON literal null.
            var credential = JsonConvert.DeserializeObject<CredentialDto>(model.Data);

            if (credential == null)
            {
                return null;
            }


            // A non-Found type returns early with only the type and message, so ReferenceId and
            // all permit fields stay unset.
            var type = credential.Elements.GetConcealedCarryPermitSearchResponseType();

            if (type != ConcealedCarryPermitSearchResponseType.Found)
            {
                return new ConcealedCarryPermitModel
                {
                    SearchResponseType = type,
                    SearchResponseMessage = credential.Elements.GetSearchResponseMessage()
                };
            }


            // ReferenceId, Type and Ownership come from the cache model, and every other field is
            // read from the deserialized elements. The three dates are parsed as DateTime.
            // LastUpdatedDateUtc falls back to the current UTC time when the element is missing or
            // unparseable, so a value such as "abc" yields the moment of mapping.
            return new ConcealedCarryPermitModel
            {
                ReferenceId = model.ReferenceId,
                Type = model.Type,
                Ownership = model.Ownership.GetOwnership(),
                DriversLicenseNumber = credential.Elements.GetElementValue(ElementName.DriversLicenseNumber),
                PermitNumber = credential.Elements.GetElementValue(ElementName.PermitNumber),
                PermitType = credential.Elements.GetElementValue(ElementName.PermitType),
                PermitStatus = credential.Elements.GetElementValue(ElementName.PermitStatus),
                FirstName = credential.Elements.GetElementValue(ElementName.FirstName),
                MiddleName = credential.Elements.GetElementValue(ElementName.MiddleName),
                LastName = credential.Elements.GetElementValue(ElementName.LastName),
                HeightFt = credential.Elements.GetElementValue(ElementName.HeightFt),
                HeightIn = credential.Elements.GetElementValue(ElementName.HeightIn),
                Weight = credential.Elements.GetElementValue(ElementName.Weight),
                EyeColor = credential.Elements.GetElementValue(ElementName.EyeColor),
                HairColor = credential.Elements.GetElementValue(ElementName.HairColor),
                Sex = credential.Elements.GetElementValue(ElementName.Sex),
                Street = credential.Elements.GetElementValue(ElementName.Street),
                City = credential.Elements.GetElementValue(ElementName.City),
                State = credential.Elements.GetElementValue(ElementName.State),
                ZipCode = credential.Elements.GetElementValue(ElementName.ZipCode),
                IssueDate = credential.Elements.GetElementValue<System.DateTime>(ElementName.IssueDate),
                ExpirationDate = credential.Elements.GetElementValue<System.DateTime>(ElementName.ExpirationDate),
                DateOfBirth = credential.Elements.GetElementValue<System.DateTime>(ElementName.DateOfBirth),
                LastUpdatedDateUtc = System.DateTimeOffset.TryParse(credential.Elements.GetElementValue(ElementName.UpdatedDateUtc), out var updatedDateUtc) ? updatedDateUtc : System.DateTimeOffset.UtcNow ,
                SearchResponseType = type,
                SearchResponseMessage = credential.Elements.GetSearchResponseMessage()
            };
        }
    }
}
