/*
 * Binds the shared base API service to IApiClient, passing the lazily created client straight to
 * the base constructor with no extra behavior.
 */
using System;
using System.Net.Http;
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Helpers;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Network
{
    public class ApiService : BaseApiService<IApiClient>
    {
        public ApiService(
            Lazy<IApiClient> apiClient) : base(apiClient)
        {
        }
    }
}
