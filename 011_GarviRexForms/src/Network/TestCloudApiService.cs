/*
 * Binds the base API service to ITestCloudApiClient; the lazy client passes unchanged to the base
 * constructor.
 */
using GarviRex.Forms.Configuration;
using Xamarin.Essentials;

namespace GarviRex.Forms.Network
{
    public class TestCloudApiService : BaseApiService<ITestCloudApiClient>
    {
        public TestCloudApiService( System.Lazy<ITestCloudApiClient> apiClient) : base(apiClient)
        {
        }
    }
}
