/*
 * Declares health card operations, each taking a RequestConfig. Credentials and issuer data are
 * fetched as lists of HealthCardModel, one card is provisioned from a provision model, and a card
 * is deleted by its reference Guid with a bool outcome.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Forms.Features.HealthCard.Domain;
using GarviRex.Forms.Cache;
using Refit;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Features.Scanner;
using GarviRex.Forms.Credentials.Network;

namespace GarviRex.Forms.Features.HealthCard.Services
{
    public interface IHealthCardService
    {

        Task<List<HealthCardModel>> FetchCredentials(RequestConfig config);
        Task<List<HealthCardModel>> FetchIssuerData(RequestConfig config);
        Task<HealthCardModel> Provision(RequestConfig config, HealthCardProvisionModel model);
        Task<bool> Delete(RequestConfig config, Guid referenceId);
    }
}
