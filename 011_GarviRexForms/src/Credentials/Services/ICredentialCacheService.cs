/*
 * Declares the local credential cache operations: lookup by id and type, listing, deletion that
 * reports a bool, and a single create-or-update call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Forms.Credentials.Domain;

namespace GarviRex.Forms.Credentials.Services
{
    public interface ICredentialCacheService
    {
        Task<CredentialCacheModel> Get(Guid referenceId, CredentialType type);
        /// <summary>
        /// The type filter may be omitted and then defaults to null.
        /// </summary>
        Task<List<CredentialCacheModel>> List(CredentialType? type = null);
        Task<bool> Delete(Guid referenceId, CredentialType type);
        Task<CredentialCacheModel> CreateOrUpdate(CredentialCacheModel model);
    }
}
