/*
 * Reads and writes cached credential rows through the shared SQLite connection. Each method first
 * awaits GetDatabase, which opens or rebuilds the database on first use. Rows are keyed by an
 * auto-increment Id, while lookups go by reference id and type.
 */
using GarviRex.Forms.Credentials.Configuration;
using GarviRex.Common.Unified.Features.Credentials;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GarviRex.Forms.Credentials.Domain
{
    public class CredentialRepository : ICredentialRepository, IDisposable
    {
        private readonly ISQLiteService sqliteService;

        public CredentialRepository(ISQLiteService sqliteService)
        {
            this.sqliteService = sqliteService;
        }

        public async Task<CredentialCacheModel> Get(Guid referenceId, CredentialType type)
        {
            var db = await sqliteService.GetDatabase();
            // Returns the first row matching both reference id and type, or null when none does.
            // The pair is not enforced as unique, so duplicates return whichever row comes first.
            return await db.Table<CredentialCacheModel>().FirstOrDefaultAsync(x => x.ReferenceId == referenceId && x.Type == type);
        }

        public async Task<List<CredentialCacheModel>> GetCollection()
        {
            var db = await sqliteService.GetDatabase();
            var result = await db.Table<CredentialCacheModel>().ToListAsync().ConfigureAwait(false);

            return result;
        }

        public async Task<List<CredentialCacheModel>> GetCollectionByType(CredentialType type)
        {
            var db = await sqliteService.GetDatabase();
            // No matching row gives an empty list.
            var result = await db.Table<CredentialCacheModel>().Where(x => x.Type == type).ToListAsync().ConfigureAwait(false);

            return result;
        }

        public async Task Create(CredentialCacheModel model)
        {
            var db = await sqliteService.GetDatabase();
            // The insert fills in the model's auto-increment Id once the row is written.
            await db.InsertAsync(model).ConfigureAwait(false);
        }

        public async Task Update(CredentialCacheModel model)
        {
            var db = await sqliteService.GetDatabase();
            // Update and Delete match the row by its primary key Id, so the model must carry the
            // Id it was stored with.
            await db.UpdateAsync(model).ConfigureAwait(false);
        }

        public async Task Delete(CredentialCacheModel model)
        {
            var db = await sqliteService.GetDatabase();
            await db.DeleteAsync(model).ConfigureAwait(false);
        }

        /// <summary>
        /// The shared connection is owned by the SQLite service and is used by the
        /// other repositories, so it is left open here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
