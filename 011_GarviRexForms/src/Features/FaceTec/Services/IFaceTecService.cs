/*
 * Declares the lower-level FaceTec calls. Initialize takes the same FaceTecConfigurationDto type
 * that IFaceTecManager.GetConfigurationAsync returns.
 */
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.FaceTec;
using GarviRex.Forms.Features.FaceTec.Models;

namespace GarviRex.Forms.Features.FaceTec.Services
{
    public interface IFaceTecService
    {
        FaceTecStatusResult GetStatus();
        Task<bool> Initialize(FaceTecConfigurationDto configuration);
        Task<FaceTecScanResult> LivenessCheck(string sessionToken);
    }
}
