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
        private readonly Lazy<ICredentialApiClient> apiClient;

        public CredentialApiService(Lazy<ICredentialApiClient> apiClient)
            : base(apiClient)
        {
            this.apiClient = apiClient;
        }

        /// <summary>
        /// The expression is compiled on every call. RequestConfig is accepted but not read here.
        /// Any thrown exception yields default(T), which is null for reference results, so callers
        /// must null-check.
        /// </summary>
        public async Task<T> Execute<T>(Expression<Func<ICredentialApiClient, Task<T>>> apiCall, RequestConfig requestConfig)
        {
            try
            {
                return await apiCall.Compile().Invoke(apiClient.Value);
            }
            catch (Exception)
            {
                return default;
            }
        }
    }
}
