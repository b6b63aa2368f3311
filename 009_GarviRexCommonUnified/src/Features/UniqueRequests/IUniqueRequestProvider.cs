using System;
using System.Threading.Tasks;

namespace GarviRex.Common.Unified.Features.UniqueRequests
{
    /// <summary>
    /// Asynchronously decides whether the request with the given Guid should be processed.
    /// </summary>
    public interface IUniqueRequestProvider
    {
        Task<bool> IsValidRequestToProcessAsync(Guid requestGuid);
    }
}
