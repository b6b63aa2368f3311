/*
 * Async store contract for CredentialLog records: list all, add one, remove one or clear,
 * disposable when done.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Forms.PresentationLogs.Domain;

namespace GarviRex.Forms.CredentialLogs.Domain
{
    public interface ICredentialLogRepository : IDisposable
    {
        Task<List<CredentialLog>> GetCollection();
        Task Create(CredentialLog model);
        Task Delete(CredentialLog model);
        Task Clear();
    }
}
