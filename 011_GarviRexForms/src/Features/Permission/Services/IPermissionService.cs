/*
 * Exposes a permission request and a status check, each yielding an Essentials PermissionStatus.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace GarviRex.Forms.Features.Permission.Services
{
    public interface IPermissionService
    {
        Task<PermissionStatus> Request();
        Task<PermissionStatus> CheckStatus();
    }
}
