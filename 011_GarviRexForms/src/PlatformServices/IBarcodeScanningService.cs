/*
 * Sets up a scanner on a native view for the chosen symbologies, with an async callback for each
 * result. StartScanning and StopScanning switch scanning on and off.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Features.Scanner;

namespace GarviRex.Forms.PlatformServices
{
    public interface IBarcodeScanningService
    {
        void InitializeScanner(
            object nativeview, 
            ScannerSymbology[] symbologies, 
            Func<BarcodeScanResult, Task> scanResult);

        void StartScanning();

        void StopScanning();
    }
}
