/*
 * Reports whether Bluetooth can be used, from the system Bluetooth manager fetched once at
 * construction. IsReady yields true only when an adapter exists, is enabled and is not currently
 * running discovery.
 */
using System.Threading.Tasks;
using Android.Bluetooth;
using Common.Iso18013.Bluetooth;
using GarviRex.Droid.Configuration;

namespace GarviRex.Droid.Features.Bluetooth;

public class AndroidBleStatus : IBleStatus
{
    private readonly BluetoothManager? bluetoothManager;

    public AndroidBleStatus(MainActivity applicationContext)
    {
        bluetoothManager = (BluetoothManager?)applicationContext.GetSystemService("bluetooth");
    }

    public Task<bool> IsReady()
    {
        if (bluetoothManager?.Adapter != null)
        {
            var adapter = bluetoothManager.Adapter;
            return Task.FromResult(adapter.IsEnabled && !adapter.IsDiscovering);
        }

        return Task.FromResult(false);
    }
}
