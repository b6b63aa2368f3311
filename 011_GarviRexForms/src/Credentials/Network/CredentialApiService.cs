using GarviRex.Forms.Network;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace GarviRex.Forms.Credentials.Network
{
    /// <summary>
    /// Runs calls against the lazily created API client and turns every exception into a default
    /// result.
    /// </summary>
    public class CredentialApiService : BaseApiService<ICredentialApiClient>, ICredentialApiService<ICredentialApiClient>
    {
        public CredentialApiService(Lazy<ICredentialApiClient> apiClient)
            : base(apiClient)
        {
        }

        /// <summary>
        /// Runs through the base Execute, which shows a failure when requestConfig.ShowErrors is
        /// set; loading is left to the caller. A failure yields default(T), which is null for
        /// reference results, so callers must null-check.
        /// </summary>
        public Task<T> Execute<T>(Expression<Func<ICredentialApiClient, Task<T>>> apiCall, RequestConfig requestConfig)
            => Execute(apiCall, false, requestConfig.ShowErrors);
    }
}
