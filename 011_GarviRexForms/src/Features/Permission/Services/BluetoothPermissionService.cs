/*
 * Exposes Bluetooth permission checks and requests through IPermissionService. Each call goes
 * straight to the injected IBluetoothPermission object, and its task is returned unchanged.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace GarviRex.Forms.Features.Permission.Services
{
    public class BluetoothPermissionService : IPermissionService
    {
        /// <summary>
        /// Supplied by the constructor; both methods depend on it.
        /// </summary>
        private readonly IBluetoothPermission permission;

        public BluetoothPermissionService(IBluetoothPermission permission)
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
