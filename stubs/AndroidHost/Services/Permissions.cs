// Stands in for the Android head's BluetoothPermission (its source is not in the tree), 010's
// Features/Bluetooth/FineLocationPermission and ObsoleteMdlPermissionService: runtime permissions.
// As the Xamarin.Essentials stand-in does, each starts not granted and a request is answered as the
// user answers the OS's prompt (--deny-permissions: Deny), and the answer is published where 010's
// MainActivity.OnRequestPermissionsResult takes the OS's answer.
using System.Threading.Tasks;
using GarviRex.Forms.Features.Permission.Services;
using GarviRex.Forms.Infrastructure.MessageBus;
using GarviRex.Forms.PlatformServices;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;

namespace GarviRex.AndroidHost.Services
{
    public class BluetoothPermission : BasePlatformPermission, IBluetoothPermission
    {
        public override async Task<PermissionStatus> RequestAsync() => PermissionResult.Received(await base.RequestAsync());
    }

    public class FineLocationPermission : BasePlatformPermission, IFineLocationPermission
    {
        public override async Task<PermissionStatus> RequestAsync() => PermissionResult.Received(await base.RequestAsync());
    }

#pragma warning disable CS0618
    public class ObsoleteMdlPermissionService : IObsoleteMdlPermissionService
#pragma warning restore CS0618
    {
        // 010's asks for the Bluetooth permissions (the answer is published by BluetoothPermission).
        public async Task<bool> RequestMdlPermissions() => await new BluetoothPermission().RequestAsync() == PermissionStatus.Granted;
    }

    static class PermissionResult
    {
        /// <summary>
        /// The answer, as MainActivity.OnRequestPermissionsResult takes it: the app's waiters on
        /// Topic.ReceivedPermissionResult (the mDL share page) hear of it.
        /// </summary>
        public static T Received<T>(T answer)
        {
            MessageBus.Publish(Topic.ReceivedPermissionResult, new PermissionRequestCompleted());
            return answer;
        }
    }
}
