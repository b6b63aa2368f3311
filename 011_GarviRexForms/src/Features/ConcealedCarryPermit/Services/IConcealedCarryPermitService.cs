/*
 * Declares the concealed carry permit operations, each taking a RequestConfig: provisioning a
 * permit from a provision model, deleting one by its reference Guid with a bool outcome, and
 * fetching permit lists. FetchPermitsList and FetchPermitsListAndDetails return the same list
 * type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Forms.Cache;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Features.ConcealedCarryPermit.Models;
using Refit;

namespace GarviRex.Forms.Features.ConcealedCarryPermit.Services
{
    public interface IConcealedCarryPermitService
    {
        Task<ConcealedCarryPermitModel> Provision(RequestConfig config, ConcealedCarryPermitProvisionModel model);
        Task<bool> Delete(RequestConfig config, Guid referenceId);
        Task<List<ConcealedCarryPermitModel>> FetchPermitsList(RequestConfig config);
        Task<List<ConcealedCarryPermitModel>> FetchPermitsListAndDetails(RequestConfig config);
    }
}
