// Stands in for the Android head's BluetoothPermission (its source is not in the tree), 010's
// Features/Bluetooth/FineLocationPermission and ObsoleteMdlPermissionService: runtime permissions.
// As the Xamarin.Essentials stand-in does, the host grants what is asked.
using System.Threading.Tasks;
using GarviRex.Forms.Features.Permission.Services;
using GarviRex.Forms.PlatformServices;
using static Xamarin.Essentials.Permissions;

namespace GarviRex.AndroidHost.Services
{
    public class BluetoothPermission : BasePlatformPermission, IBluetoothPermission
    {
    }

    public class FineLocationPermission : BasePlatformPermission, IFineLocationPermission
    {
    }

#pragma warning disable CS0618
    public class ObsoleteMdlPermissionService : IObsoleteMdlPermissionService
#pragma warning restore CS0618
    {
        public Task<bool> RequestMdlPermissions() => Task.FromResult(true);
    }
}
