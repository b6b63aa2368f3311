/*
 * Declares vehicle registration operations, each taking a RequestConfig and returning view models
 * rather than DTOs. One or several registrations can be provisioned, and a registration is deleted
 * by reference Guid with a bool outcome. The list or list details can be fetched, renewal details
 * checked for a reference Guid, and one registration fetched by its reference Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Credentials;
using Refit;
using GarviRex.Forms.Cache;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Features.VehicleRegistration.Contracts;
using GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal.Models;
using GarviRex.Forms.Features.VehicleRegistration.Services;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using GarviRex.Forms.Network;
using GarviRex.Forms.Services;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Serilog;

namespace GarviRex.Forms.Features.VehicleRegistration.Services
{
    public interface IVehicleRegistrationService
    {
        Task<VehicleRegistrationViewModel> Provision(RequestConfig config, VehicleRegistrationProvisionDto dto);
        /// <summary>
        /// Returns a list because a single provision-all DTO can yield several registrations.
        /// </summary>
        Task<List<VehicleRegistrationViewModel>> ProvisionAll(RequestConfig config, VehicleRegistrationProvisionAllDto dto);
        Task<bool> Delete(RequestConfig config, Guid referenceId);
        Task<List<VehicleRegistrationViewModel>> FetchList(RequestConfig config);
        Task<List<VehicleRegistrationViewModel>> FetchListDetails(RequestConfig config);
        Task<VehicleRegistrationRenewalDetailsModel> CheckRenewal(RequestConfig config, Guid referenceId);
        Task<VehicleRegistrationViewModel> FetchByReferenceId(RequestConfig config, Guid referenceId);
    }
}
