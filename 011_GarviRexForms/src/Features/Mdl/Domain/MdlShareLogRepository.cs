using GarviRex.Forms.Credentials.Configuration;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GarviRex.Forms.Features.Mdl.Domain
{
    /// <summary>
    /// SQLite access for the mDL share log, using the shared connection.
    /// </summary>
    public class MdlShareLogRepository : IMdlShareLogRepository
    {
        private readonly ISQLiteService sqliteService;

        public MdlShareLogRepository(ISQLiteService sqliteService)
        {
            this.sqliteService = sqliteService;
        }

        public async Task<List<MdlShareLog>> GetCollection()
        {
            var db = await sqliteService.GetDatabase();
            var result = await db.Table<MdlShareLog>().ToListAsync().ConfigureAwait(false);

            return result;
        }

        public async Task Create(MdlShareLog model)
        {
            var db = await sqliteService.GetDatabase();
            await db.InsertAsync(model).ConfigureAwait(false);
        }

        public async Task Delete(MdlShareLog model)
        {
            var db = await sqliteService.GetDatabase();
            await db.DeleteAsync(model).ConfigureAwait(false);
        }

        public async Task DeleteById(int id)
        {
            var db = await sqliteService.GetDatabase();
            await db.DeleteAsync<MdlShareLog>(id).ConfigureAwait(false);
        }

        public async Task Clear()
        {
            var db = await sqliteService.GetDatabase();
            await db.DeleteAllAsync<MdlShareLog>().ConfigureAwait(false);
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
