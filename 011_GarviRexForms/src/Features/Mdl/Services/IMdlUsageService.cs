/*
 * Records one Mdl usage event of the given MdlUsageType asynchronously, returning no value.
 */
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using GarviRex.Common.Unified.Features.Mdl;
using GarviRex.Forms.Cache;

namespace GarviRex.Forms.Features.Mdl.Services
{
    public interface IMdlUsageService
    {
        Task Record(MdlUsageType type);
    }
}
