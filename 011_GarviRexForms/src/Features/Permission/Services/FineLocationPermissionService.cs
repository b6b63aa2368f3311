/*
 * Implements IPermissionService for fine location by forwarding Request and CheckStatus to the
 * injected IFineLocationPermission object, returning its PermissionStatus task without awaiting or
 * changing it.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace GarviRex.Forms.Features.Permission.Services
{
    public class FineLocationPermissionService : IPermissionService
    {
        private readonly IFineLocationPermission permission;

        public FineLocationPermissionService(IFineLocationPermission permission)
        {
            this.permission = permission;
        }
        
        public Task<PermissionStatus> Request()
        {           
            return permission.RequestAsync();
        }

        public Task<PermissionStatus> CheckStatus()
        {
            return permission.CheckStatusAsync();
        }
    }
}
