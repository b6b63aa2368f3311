/*
 * Declares the FaceTec steps: initialization, fetching a session token and a configuration, a
 * liveness check and a 3D-to-2D facial match. Each asynchronous step returns its value inside a
 * ServiceResult wrapper, while GetStatus returns its result directly.
 */
using System.Threading.Tasks;
using GarviRex.Forms.Network;
using GarviRex.Common.Unified.Features.FaceTec;
using GarviRex.Forms.Features.FaceTec.Models;
using GarviRex.Forms.Features.Shared;

namespace GarviRex.Forms.Features.FaceTec.Services
{
    public interface IFaceTecManager
    {
        FaceTecStatusResult GetStatus();
        Task<ServiceResult<bool>> InitializeAsync();
        Task<ServiceResult<FaceTecSessionTokenDto>> GetSessionTokenAsync();
        Task<ServiceResult<FaceTecConfigurationDto>> GetConfigurationAsync();
        Task<ServiceResult<FaceTecFacialMatchResult>> FacialMatch3D2DAsync();
        Task<ServiceResult<FaceTecScanResult>> LivenessCheckAsync(string sessionToken = "");
    }
}
