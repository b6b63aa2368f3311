/*
 * Wraps a single permission with asynchronous check and request calls, both returning an
 * Essentials PermissionStatus.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace GarviRex.Forms.Features.Permission.Services
{
    public interface IPermission
    {
        Task<PermissionStatus> CheckStatusAsync();
        Task<PermissionStatus> RequestAsync();
    }
}
