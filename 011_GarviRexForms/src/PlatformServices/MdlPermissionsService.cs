/*
 * Asks for Bluetooth permission through the injected IBluetoothPermission and reduces the outcome
 * to a boolean. Only PermissionStatus.Granted gives true; any other status gives false.
 */
using GarviRex.Forms.Features.Permission.Services;
using System.Threading.Tasks;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;

namespace GarviRex.Forms.PlatformServices;

public class MdlPermissionsService : IMdlPermissionService
{
    private readonly IBluetoothPermission bluetoothPermission;

    public MdlPermissionsService(IBluetoothPermission bluetoothPermission)
    {
        this.bluetoothPermission = bluetoothPermission;
    }

    public async Task<bool> RequestAsync()
    {
        var permissionResult = await bluetoothPermission.RequestAsync();
        if (permissionResult != PermissionStatus.Granted)
        {
            return false;
        }

        return true;
    }
}
