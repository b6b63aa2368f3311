/*
 * Declares a single Refit POST that registers a user and returns a LoginContract, kept apart from
 * IApiClient.
 */
using System.Threading.Tasks;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Features.Authentication;
using GarviRex.Common.Unified.Features.Users;
using Refit;

namespace GarviRex.Forms.Network
{
    public interface ITestCloudApiClient: IApi
    {
        [Post("/mobile-user/register")]
        Task<CommandResultBase<LoginContract>> UITestRegister(CreateMobileUserAccountContract contract);
    }
}
