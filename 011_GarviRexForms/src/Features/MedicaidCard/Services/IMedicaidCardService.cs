/*
 * Declares Medicaid card operations, each taking a RequestConfig. A card is provisioned from a
 * provision model, a CredentialStatusResult is fetched for a reference Guid, and a card is deleted
 * by reference Guid with a bool outcome. The list or list details can be fetched, as can one
 * card's details by reference Guid.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Network;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Features.MedicaidCard.Models;
using System;

namespace GarviRex.Forms.Features.MedicaidCard.Services
{
    public interface IMedicaidCardService
    {
        Task<MedicaidCardModel> Provision(RequestConfig config, MedicaidCardProvisionModel model);
        Task<CredentialStatusResult> FetchAndUpdateStatus(RequestConfig config, Guid referenceId);
        Task<bool> Delete(RequestConfig config, Guid referenceId);
        Task<List<MedicaidCardModel>> FetchList(RequestConfig config);
        Task<List<MedicaidCardModel>> FetchListDetails(RequestConfig config);
        Task<MedicaidCardModel> FetchDetails(RequestConfig config, Guid referenceId);
    }
}
