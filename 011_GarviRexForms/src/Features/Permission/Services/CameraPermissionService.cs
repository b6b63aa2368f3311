/*
 * Implements IPermissionService for the camera by calling the static Xamarin.Essentials
 * Permissions API with Permissions.Camera; it holds no state and needs no constructor arguments.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace GarviRex.Forms.Features.Permission.Services
{
    public class CameraPermissionService : IPermissionService
    {
        public Task<PermissionStatus> Request()
        {          
            return Permissions.RequestAsync<Permissions.Camera>();
        }

        public Task<PermissionStatus> CheckStatus()
        {           
            return Permissions.CheckStatusAsync<Permissions.Camera>();
        }
    }
}
