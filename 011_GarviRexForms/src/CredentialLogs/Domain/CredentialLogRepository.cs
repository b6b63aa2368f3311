/*
 * Stores and reads credential log entries through the connection handed out by the shared SQLite
 * service. Each call first awaits GetDatabase, so the first call of any repository may open or
 * rebuild the database before its query runs.
 */
using GarviRex.Forms.Credentials.Configuration;
using GarviRex.Forms.PresentationLogs.Domain;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GarviRex.Forms.CredentialLogs.Domain
{
    public class CredentialLogRepository : ICredentialLogRepository, IDisposable
    {
        private readonly ISQLiteService sqliteService;

        public CredentialLogRepository(ISQLiteService sqliteService)
        {
            this.sqliteService = sqliteService;
        }

        public async Task<List<CredentialLog>> GetCollection()
        {
            var db = await sqliteService.GetDatabase();
            // Loads every row of the CredentialLog table into one list; an empty table gives an
            // empty list.
            var result = await db.Table<CredentialLog>().ToListAsync().ConfigureAwait(false);

            return result;
        }

        public async Task Create(CredentialLog model)
        {
            var db = await sqliteService.GetDatabase();
            await db.InsertAsync(model).ConfigureAwait(false);
        }

        public async Task Delete(CredentialLog model)
        {
            var db = await sqliteService.GetDatabase();
            await db.DeleteAsync(model).ConfigureAwait(false);
        }

        public async Task Clear()
        {
            var db = await sqliteService.GetDatabase();
            // Removes all rows of the table in one statement, unlike Delete, which removes only
            // the passed row.
            await db.DeleteAllAsync<CredentialLog>().ConfigureAwait(false);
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
