/*
 * Adds deletion by integer id and disposal to the cache repository of MdlShareLog entries.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Cache;
using SQLite;

namespace GarviRex.Forms.Features.Mdl.Domain
{
    public interface IMdlShareLogRepository : ICacheRepository<MdlShareLog>, IDisposable
    {
        Task DeleteById(int id);
    }
}
