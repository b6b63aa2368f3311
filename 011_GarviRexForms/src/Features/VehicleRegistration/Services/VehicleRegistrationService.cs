/*
 * Adapts the generic credential service to vehicle registration certificates. Provision and
 * ProvisionAll take the credential type from the incoming DTO, while fetch, list, delete and
 * renewal checks fix it to LAVehicleRegistrationCertificate. Each returned CredentialCacheModel is
 * turned into a VehicleRegistrationViewModel by deserializing its JSON Data into a CredentialDto
 * and reading named elements from it. Delete is the only method that also reads and rewrites the
 * local credential cache directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.Credentials.Helpers;
using GarviRex.Forms.Features.VehicleRegistration.Contracts;
using GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal.Models;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using GarviRex.Forms.Helpers;
using Newtonsoft.Json;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Helpers;
using GarviRex.Common.Unified.Features.SelriVex.Constants;
using GarviRex.Common.Unified.Features.SelriVex.Extensions;
using GarviRex.Common.Unified.Features.Renewals;

namespace GarviRex.Forms.Features.VehicleRegistration.Services;

public class VehicleRegistrationService : IVehicleRegistrationService
{
    /// <summary>
    /// Only Delete uses the cache service, to read the stored copy and write back the removed flag;
    /// every other call goes through credentialService.
    /// </summary>
    private readonly ICredentialCacheService cacheService;
    private readonly ICredentialService credentialService;

    public VehicleRegistrationService(ICredentialCacheService cacheService, ICredentialService credentialService)
    {
        this.cacheService = cacheService;
        this.credentialService = credentialService;
    }

    /// <summary>
    /// Sends the DTO's identity fields plus the element list built from its vehicle fields, and
    /// returns null when the credential service gives back no credential.
    /// </summary>
    public async Task<VehicleRegistrationViewModel> Provision(RequestConfig config, VehicleRegistrationProvisionDto dto)
    {
        var credential = await credentialService.Provision(config, new ProvisionCredentialDto
        {
            ReferenceId = dto.ReferenceId,
            Type = dto.Type,
            Ownership = dto.Ownership,
            Number = dto.Number,
            Elements = GetVehicleRegistrationProvisionElements(dto),
        });
        if (credential is null) return null;
        return MapToVehicleRegistrationModel(credential);
    }

    public async Task<VehicleRegistrationViewModel> FetchByReferenceId(RequestConfig config, Guid referenceId)
    {
        var documentModel = await credentialService.FetchCredential(config, referenceId, CredentialType.LAVehicleRegistrationCertificate);
        if (documentModel is null) return null;
        return MapToVehicleRegistrationModel(documentModel);
    }

    /// <summary>
    /// Returns null for a null or empty result, unlike FetchList, which returns an empty list.
    /// Mapped entries that come back null because their Data deserializes to null are dropped,
    /// while entries with empty Data become blank view models and stay.
    /// </summary>
    public async Task<List<VehicleRegistrationViewModel>> ProvisionAll(RequestConfig config, VehicleRegistrationProvisionAllDto dto)
    {
        var credentials = await credentialService.ProvisionAll(config, new ProvisionAllCredentialsDto
        {
            Type = dto.Type
        });
        if(credentials is null || credentials.Any() is false) return null;
        return credentials.Select(MapToVehicleRegistrationModel).Where(vehicleModel => vehicleModel is not null).ToList();
    }

    public async Task<bool> Delete(RequestConfig config, Guid referenceId)
    {
        // This is a copy of the caller's config with ShowErrors turned off, so the credential
        // service stays silent and the only error dialog is the one below, shown when the caller
        // asked for errors.
        var newConfig = new RequestConfig
        {
            ShowErrors = false,
            CacheOnly = config.CacheOnly,
            HideLoading = config.HideLoading,
            LoadingMessage = config.LoadingMessage,
            ShowLoading = config.ShowLoading
        };
        // The cached copy is read before the delete drops it, and is flagged as removed by the
        // user whether or not the remote delete failed, so it can be listed as removed and later
        // recovered.
        var deletionModel = await cacheService.Get(referenceId, CredentialType.LAVehicleRegistrationCertificate);
        var removed = await credentialService.Delete(newConfig, referenceId, CredentialType.LAVehicleRegistrationCertificate);
        if (!removed && config.ShowErrors)
        {
            await DialogService.ShowError("There was an issue removing this Vehicle Registration. Please try again.", "Oops", "Close");
        }

        if (deletionModel is not null)
        {
            var credentialDto = JsonConvert.DeserializeObject<CredentialDto>(deletionModel.Data);
            // The copy gets an IsRemovedByUser element set to true and is then serialized back
            // into Data. The method's return value still reports only whether the remote delete
            // succeeded.
            credentialDto!.Elements.AddOrUpdateElementSafely("IsRemovedByUser", true, CredentialDataElementType.Boolean);
            deletionModel.Data = JsonConvert.SerializeObject(credentialDto);
            await cacheService.CreateOrUpdate(deletionModel);
        }
        return removed;
    }

    /// <summary>
    /// An empty result gives an empty list rather than null. Unlike ProvisionAll, null entries from
    /// mapping are not filtered out here.
    /// </summary>
    public async Task<List<VehicleRegistrationViewModel>> FetchList(RequestConfig config)
    {
        var documents = await credentialService.FetchCredentialList(config, CredentialType.LAVehicleRegistrationCertificate);
        if (documents.Any() is false)
            return new List<VehicleRegistrationViewModel>();
        return documents.Select(MapToVehicleRegistrationModel).ToList();
    }
    
    public async Task<List<VehicleRegistrationViewModel>> FetchListDetails(RequestConfig config)
    {
        // This uses the list-and-details call and returns null, not an empty list, when nothing
        // comes back.
        var documents = await credentialService.FetchCredentialListAndDetails(config, CredentialType.LAVehicleRegistrationCertificate);
        if (documents is null || documents.Count <= 0) return null;
        return documents.Select(MapToVehicleRegistrationModel).ToList();
    }

    public async Task<VehicleRegistrationRenewalDetailsModel> CheckRenewal(RequestConfig config, Guid referenceId)
    {
        var renewalDetails = await credentialService.GetRenewalEligibility(config, referenceId, CredentialType.LAVehicleRegistrationCertificate);
        // `is not null is false` is the same as `is null`, so a missing eligibility result gives
        // null and any other result is wrapped in the renewal details model.
        if (renewalDetails is not null is false) return null;
        return new VehicleRegistrationRenewalDetailsModel(renewalDetails);
    }
    
    // Helper Methods
    private VehicleRegistrationViewModel MapToVehicleRegistrationModel(CredentialCacheModel model)
    {
        // A null model or empty Data gives a blank view model, not null. Data that deserializes to
        // null (the JSON text "null") gives null instead, and ProvisionAll relies on that to
        // filter entries.
        if(string.IsNullOrEmpty(model?.Data))
            return new VehicleRegistrationViewModel();
        var documentDto = JsonConvert.DeserializeObject<CredentialDto>(model.Data);
        if(documentDto is null) return null;
        // The search response type is read first because it decides, further down, whether the
        // owner, address, renewal and charge fields are filled in.
        var vehicleResponse = documentDto.Elements.GetVehicleRegistrationSearchResponseType();
        var vehicleRegistrationModel = new VehicleRegistrationViewModel
        {
            ReferenceId = model.ReferenceId,
            SearchResponseType = vehicleResponse,
            LastUpdatedDateUtc = model.LastUpdatedDateUtc,
            Type = model.Type,
            VIN = documentDto.Elements.GetVIN(),
            LicensePlateNumber = documentDto.Elements.GetLicensePlateNumber(),
            SearchResponseMessage = documentDto.Elements.GetVehicleSearchResponseMessage(),
            Description = documentDto.Elements.GetVehicleRegistrationDescription(),
            Ownership = model.Ownership.GetOwnership(),
            ExpirationDate = documentDto.Elements.GetVehicleExpirationDate(),
            IsRemovedByUser = documentDto.Elements.GetIsRemovedByUser(),
            LastRenewalProcessUtc = documentDto.Elements.GetLastRenewalProcessDate(),
        };
        // For a non-provisionable response only the summary fields set above are returned, so
        // OwnerName, Address, Barcode, charges, CertificateImage and RenewalStatus keep their
        // defaults.
        if (vehicleResponse.IsProvisionable() is false)
            return vehicleRegistrationModel;
        // Missing CertificateImage, Barcode, Taxes and Fees fall back to an empty string.
        // TotalCharge and RenewalStatus below take whatever GetElementValue returns without that
        // fallback.
        var certificateImage = documentDto.Elements.GetElementValue("CertificateImage") ?? string.Empty;
        var barcode = documentDto.Elements.GetElementValue("Barcode") ?? string.Empty;
        var taxes = documentDto.Elements.GetElementValue("Taxes") ?? string.Empty;
        var fees = documentDto.Elements.GetElementValue("Fees") ?? string.Empty;
        vehicleRegistrationModel.OwnerName = documentDto.Elements.GetOwnerName();
        vehicleRegistrationModel.DriversLicenseNumber = documentDto.Elements.GetDriversLicenseNumber();
        vehicleRegistrationModel.Flags = documentDto.Elements.GetRawFlags();
        vehicleRegistrationModel.Address = documentDto.Elements.GetVehicleRegistrationAddress();
        vehicleRegistrationModel.AcquiredDate = documentDto.Elements.GetVehicleAcquiredDate();
        vehicleRegistrationModel.IsEligibleForRenewal = documentDto.Elements.GetIsEligibleForRenewal();
        vehicleRegistrationModel.IsRenewalPending = documentDto.Elements.GetIsRenewalPending();
        vehicleRegistrationModel.Barcode = barcode;
        vehicleRegistrationModel.Taxes = taxes;
        vehicleRegistrationModel.Fees = fees;
        vehicleRegistrationModel.TotalCharge = documentDto.Elements.GetElementValue("TotalCharge");
        vehicleRegistrationModel.CertificateImage = certificateImage;
        vehicleRegistrationModel.RenewalStatus = documentDto.Elements.GetElementValue("RenewalStatus");
        return vehicleRegistrationModel;
    }

    /// <summary>
    /// Builds the element list for Provision. VIN, Year, plate and driver's license number are sent
    /// as String elements, and AcquiredDate and ExpirationDate as Date elements.
    /// </summary>
    private List<CredentialDataElementDto> GetVehicleRegistrationProvisionElements(VehicleRegistrationProvisionDto dto)
    { 
        return new List<CredentialDataElementDto>
        {
            new CredentialDataElementDto("VIN", dto.VIN, CredentialDataElementType.String),
            new CredentialDataElementDto("Year", dto.Year, CredentialDataElementType.String),
            new CredentialDataElementDto("LicensePlateNumber", dto.LicensePlateNumber, CredentialDataElementType.String), 
            new CredentialDataElementDto("DriversLicenseNumber", dto.DriversLicenseNumber, CredentialDataElementType.String),
            new CredentialDataElementDto("AcquiredDate", dto.AcquiredDate, CredentialDataElementType.Date),
            new CredentialDataElementDto("ExpirationDate", dto.ExpirationDate, CredentialDataElementType.Date),
        };
    }
}
