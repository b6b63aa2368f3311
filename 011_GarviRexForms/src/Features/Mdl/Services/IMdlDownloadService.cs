using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Forms.Features.Shared;
using Common.Cbor;
using Common.Crypto;
using GarviRex.Common.Unified.Features.Mdl;
using GarviRex.Forms.Cache;
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.Network;
using GarviRex.Forms.Data;
using GarviRex.Forms.Features.ConcealedCarryPermit.Services;
using Refit;
using GarviRex.Forms.Services;

namespace GarviRex.Forms.Features.Mdl.Services
{
    /// <summary>
    /// Downloads the mobile licence and prepares it for sharing.
    /// </summary>
    public interface IMdlDownloadService
    {
        /// <summary>
        /// When forceDownload is true the licence is downloaded again even if it is already present.
        /// </summary>
        Task<ServiceResult<bool>> Download(bool forceDownload = false);
        Task<ServiceResult<bool>> RefreshExpired();
        /// <summary>
        /// Sets up what sharing needs once a licence is held.
        /// </summary>
        Task<ServiceResult<bool>> ConfigureShare();
    }
}
