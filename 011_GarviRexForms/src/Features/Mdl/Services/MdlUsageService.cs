using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Mdl;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;

namespace GarviRex.Forms.Features.Mdl.Services
{
    /// <summary>
    /// Sends each mDL usage to the server with a description of this device, quietly: no loading
    /// dialog and no error popup.
    /// </summary>
    public class MdlUsageService : IMdlUsageService
    {
        private readonly IService<IApiClient> apiService;

        public MdlUsageService(IService<IApiClient> apiService)
        {
            this.apiService = apiService;
        }

        public async Task Record(MdlUsageType type)
        {
            var device = DeviceInfo.Current;
            var dto = new MdlUsageDto
            {
                Type = type,
                Model = device.Model,
                DeviceVersion = device.Version,
                Platform = device.Platform,
                Manufacturer = device.Manufacturer,
                AppVersion = device.AppVersion
            };

            await apiService.Execute(x => x.LogMdlUsage(dto), showLoading: false, showErrors: false);
        }
    }
}
