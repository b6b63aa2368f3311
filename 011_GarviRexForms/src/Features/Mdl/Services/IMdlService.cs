/*
 * Declares the two Mdl network calls, each taking a RequestConfig. One requests a device key
 * challenge from a key challenge model, and the other provisions an MdlProvision from a provision
 * model.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Network;
using GarviRex.Common.Unified.Features.Credentials;
using Refit;
using GarviRex.Forms.Cache;
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Features.Mdl.Models;

namespace GarviRex.Forms.Features.Mdl.Services
{
    public interface IMdlService
    {
        Task<CredentialDeviceKeyChallengeResponseDto> GetDeviceKeyChallenge(RequestConfig config, MdlKeyChallengeModel model);
        Task<MdlProvision> Provision(RequestConfig config, MdlProvisionModel model);
    }
}
