/*
 * Declares asynchronous storage operations for cached credential entries: lookup, listing,
 * filtering by type and writes. It extends IDisposable, so holders must dispose it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Credentials;




namespace GarviRex.Forms.Credentials.Domain
{
    public interface ICredentialRepository : IDisposable
    {
        /// <summary>
        /// An entry is found by its reference id and credential type together, not by id alone.
        /// </summary>
        Task<CredentialCacheModel> Get(Guid referenceId, CredentialType type);
        Task<List<CredentialCacheModel>> GetCollection();
        Task<List<CredentialCacheModel>> GetCollectionByType(CredentialType type);
        Task Create(CredentialCacheModel model);
        Task Update(CredentialCacheModel model);
        Task Delete(CredentialCacheModel model);
    }
}
