/*
 * Wraps the generic credential service for health cards: every call targets the health card
 * credential type. Each cached credential is mapped into a HealthCardModel by parsing its JSON
 * data and copying the search response fields from named elements. When a JWS element is present,
 * mapping also decodes it into patient vaccine data and names each vaccine from the configured
 * known vaccinations. Provision goes the other way, flattening the provision model into named
 * string elements for the request.
 */
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Credentials.Helpers;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Features.HealthCard.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Extensions;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Helpers;
using GarviRex.Common.Unified.Features.HealthCards;
using GarviRex.Common.Unified.Features.HealthCards.Fhir;
using static GarviRex.Forms.Configuration.App;
using Newtonsoft.Json;
using GarviRex.Forms.Helpers;

namespace GarviRex.Forms.Features.HealthCard.Services
{
    public class HealthCardService : IHealthCardService
    {
        private readonly ICredentialService credentialService;

        public HealthCardService(ICredentialService credentialService)
        {
            this.credentialService = credentialService;
        }

        /// <summary>
        /// A null or empty credential list yields null, not an empty list. Mapped entries can be
        /// empty models or null, depending on each item's data.
        /// </summary>
        public async Task<List<HealthCardModel>> FetchCredentials(RequestConfig config)
        {
            var cachedModels = await credentialService.FetchCredentialList(config, CredentialType.LAHealthCard);

            if (cachedModels == null || cachedModels.Count <= 0)
                return null;

            return cachedModels.Select(MapToHealthCardModel).ToList();
        }

        public async Task<List<HealthCardModel>> FetchIssuerData(RequestConfig config)
        {
            // Same as FetchCredentials, but uses the credential service's list-and-details fetch.
            var cachedModels = await credentialService.FetchCredentialListAndDetails(config, CredentialType.LAHealthCard);

            if (cachedModels == null || cachedModels.Count <= 0)
                return null;

            return cachedModels.Select(MapToHealthCardModel).ToList();
        }

        public async Task<HealthCardModel> Provision(RequestConfig config, HealthCardProvisionModel model)
        {
            // ReferenceId, Type, Ownership and Number are sent as top-level fields; every other
            // field goes in the element list.
            var cacheModel = await credentialService.Provision(config, new ProvisionCredentialDto
            {
                ReferenceId = model.ReferenceId,
                Type = model.Type,
                Ownership = model.Ownership,
                Number = model.Number,
                Elements = GetHealthCardProvisionElements(model)
            });
            if (cacheModel == null)
                return null;
            return MapToHealthCardModel(cacheModel);
        }

        public async Task<bool> Delete(RequestConfig config, Guid referenceId)
        {
            var result = await credentialService.Delete(config,
                referenceId,
                CredentialType.LAHealthCard);

            // The error dialog appears only when the caller's config allows errors; the result is
            // returned either way.
            if (!result && config.ShowErrors)
            {
                await DialogService.ShowError("There was an error receiving a response from the server.");
            }

            return result;
        }

        private HealthCardModel MapToHealthCardModel(CredentialCacheModel model)
        {
            // A missing cache model or empty Data gives an empty model rather than null, whereas
            // Data that deserializes to null gives null.
            if (string.IsNullOrEmpty(model?.Data))
                return new HealthCardModel();

            var data = JsonConvert.DeserializeObject<CredentialDto>(model.Data);
            if (data == null)
                return null;
            
            // SearchResponseType is parsed from a string element and is what the view model uses
            // to choose its dialog.
            var results = new HealthCardModel
            {
                ReferenceId = model.ReferenceId,
                Type = model.Type,
                Status = model.Status,
                Ownership = model.Ownership.GetOwnership(),
                LastUpdatedDateUtc = model.LastUpdatedDateUtc,
                SearchResponseMessage = data.Elements.GetElementValue("SearchResponseMessage"),
                SearchResponseType = data.Elements.GetElementValue("SearchResponseType")
                    .GetSearchHealthCardResponseType()
            };

            var jws = data.Elements.GetElementValue("JWS");
            // Without a JWS the model carries only metadata and search fields, and Patient stays
            // unset.
            if (string.IsNullOrEmpty(jws))
                return results;
            
            results.JWS = jws;
            // The token is decoded to a JSON payload, which is deserialized with the FHIR resource
            // converter before the vaccine data is extracted.
            var decodedPayload = HealthCardEncoder.TokenToDto(jws);
            var jwsPayload = JsonConvert.DeserializeObject<JwsPayloadDto>(decodedPayload,
                new FhirResourceJsonConverter());
            // Each vaccine's Name is looked up by matching its Code to a known CVX code; a missing
            // list or no match gives an empty string.
            results.Patient = jwsPayload.GetVaccineData();

            foreach (var vaccine in results.Patient.Vaccines)
                vaccine.Name = ConfigState.KnownVaccinations
                    ?.FirstOrDefault(x => x.CVXCode == vaccine.Code)?.ShortName ?? string.Empty;

            return results;
        }

        /// <summary>
        /// Builds thirteen elements with fixed names and passes values as they stand, nulls
        /// included. The bool goes through ToString, so true becomes "True".
        /// </summary>
        private List<CredentialDataElementDto> GetHealthCardProvisionElements(HealthCardProvisionModel model)
        {
            return new List<CredentialDataElementDto>
        {
            new CredentialDataElementDto("DriversLicenseNumber", model.DriversLicenseNumber),
            new CredentialDataElementDto("AuditNumber", model.AuditNumber),
            new CredentialDataElementDto("FirstName", model.FirstName),
            new CredentialDataElementDto("MiddleName", model.MiddleName),
            new CredentialDataElementDto("LastName", model.LastName),
            new CredentialDataElementDto("Suffix", model.Suffix),
            new CredentialDataElementDto("DateOfBirth", model.DateOfBirth),
            new CredentialDataElementDto("ZipCode", model.ZipCode),
            new CredentialDataElementDto("GuardianFirstName", model.GuardianFirstName),
            new CredentialDataElementDto("GuardianLastName", model.GuardianLastName),
            new CredentialDataElementDto("GuardianDriversLicenseNumber", model.GuardianDriversLicenseNumber),
            new CredentialDataElementDto("LegacyJWS", model.LegacyJWS),
            new CredentialDataElementDto("IssuePartiallyVaccinatedHealthCards", model.IssuePartiallyVaccinatedHealthCards.ToString())
        };
        }


    }
}
