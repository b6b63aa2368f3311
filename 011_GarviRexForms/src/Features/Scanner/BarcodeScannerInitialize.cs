/*
 * Declares the barcode symbologies, and an event that carries the symbologies to scan for plus an
 * async handler for each scan result.
 */
using System;
using System.Threading.Tasks;
using ZXing.Net.Mobile.Forms;

namespace GarviRex.Forms.Features.Scanner
{
    public enum ScannerSymbology
    {
        Unknown,
        PDF417,
        QR
    }

    public interface IBarcodeScannerInitialize
    {
        event Action<ScannerSymbology[], Func<BarcodeScanResult, Task>> Initialize;
    }
}
