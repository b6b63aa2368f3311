/*
 * Generic async store contract to list, add, remove and clear items of T, disposable when done.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GarviRex.Forms.Cache
{
    public interface ICacheRepository<T> : IDisposable
    {
        Task<List<T>> GetCollection();
        Task Create(T model);
        Task Delete(T model);
        Task Clear();
    }
}
