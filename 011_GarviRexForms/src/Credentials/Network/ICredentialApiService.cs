/*
 * Declares one generic way to run a call on an IApi-constrained client. The call is passed as an
 * expression together with a per-request RequestConfig, and the call's own result type is
 * returned.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using GarviRex.Forms.Network;
using Refit;
using Xamarin.Essentials;

namespace GarviRex.Forms.Credentials.Network
{

    public interface ICredentialApiService<TApi> where TApi : IApi
    {
        Task<T> Execute<T>(Expression<Func<TApi, Task<T>>> apiCall, RequestConfig requestConfig);
    }
}
