/*
 * Keeps credential records, keyed by reference id and credential type, on top of a repository,
 * with lookup, listing, deletion and an insert-or-update. Reads pass straight to the repository.
 * CreateOrUpdate holds a lock across its lookup and its write, then reads the row back. Create and
 * Update stamp the current UTC time on what they store.
 */
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Common.Unified.Features.Credentials;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NeoSmart.AsyncLock;

namespace GarviRex.Forms.Credentials.Services
{
    public class CredentialCacheService : ICredentialCacheService
    {
        /// <summary>
        /// Static, so every instance of the service in the process waits on the same lock. Only
        /// CreateOrUpdate takes it.
        /// </summary>
        private static readonly AsyncLock writeLock = new AsyncLock();

        private readonly ICredentialRepository repository;

        public CredentialCacheService(ICredentialRepository repository)
        {
            this.repository = repository;
        }

        public async Task<CredentialCacheModel> Get(Guid referenceId, CredentialType type)
        {
            return await repository.Get(referenceId, type);
        }

        public async Task<List<CredentialCacheModel>> List(CredentialType? type = null)
        {
            // A null type lists every entry; any other value lists only that type.
            return type == null
                ? await repository.GetCollection()
                : await repository.GetCollectionByType((CredentialType)type);
        }

        public async Task<bool> Delete(Guid referenceId, CredentialType type)
        {
            var model = await this.Get(referenceId, type);
            // A missing row yields false and nothing is deleted.
            if(model == null) { return false; }

            await repository.Delete(model);
            return true;
        }

        public async Task<CredentialCacheModel> CreateOrUpdate(CredentialCacheModel model)
        {
            // One write at a time, so two writers of one credential (a list refresh and a
            // provision, say) can't both find no row and insert two.
            using (await writeLock.LockAsync())
            {
                var cache = await this.Get(model.ReferenceId, model.Type);
                if(cache == null)
                {
                    await Create(model);
                }
                // A new entry from a list refresh carries no data: it leaves a row stored
                // meanwhile (by a provision, say) as it is.
                else if (model.Data != null)
                {
                    await Update(model, cache);
                }

                // Reading back returns the stored state, including an existing row left untouched
                // when the incoming data was null.
                return await this.Get(model.ReferenceId, model.Type);
            }
        }

        private async Task Create(CredentialCacheModel model)
        {
            // The caller's own model gets the timestamp before insert, so the passed object is
            // changed.
            model.LastUpdatedDateUtc = DateTimeOffset.UtcNow;
            await repository.Create(model);
        }

        private async Task Update(CredentialCacheModel model, CredentialCacheModel target = null)
        {
            // With no target, the row is fetched again and the method quietly returns if none
            // exists; CreateOrUpdate passes the row it has just read, which saves a second lookup.
            if (target == null)
            {
                var cache = await this.Get(model.ReferenceId, model.Type);
                if (cache == null) { return; }

                cache.Ownership = model.Ownership;
                cache.Status = model.Status;
                cache.Data = model.Data;
                cache.Metadata = model.Metadata;
                cache.LastUpdatedDateUtc = DateTimeOffset.UtcNow;
                await repository.Update(cache);
            }
            else
            {
                target.Ownership = model.Ownership;
                target.Status = model.Status;
                target.Data = model.Data;
                target.Metadata = model.Metadata;
                target.LastUpdatedDateUtc = DateTimeOffset.UtcNow;
                await repository.Update(target);
            }
        }
    }
}
