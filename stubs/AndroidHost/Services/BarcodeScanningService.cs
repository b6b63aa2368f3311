// Stands in for the Android head's BarcodeScanningService (IBarcodeScanningService, the Cognex
// camera scanner; its source is not in the tree). The camera is an image file: the host's "scan FILE"
// decodes it with ZXing.Net (SkiaSharp reads the image) for the symbologies asked for, and while
// scanning is on the text goes to the callback the app gave InitializeScanner.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Features.Scanner;
using GarviRex.Forms.PlatformServices;
using SkiaSharp;
using ZXing;

namespace GarviRex.AndroidHost.Services
{
    public class BarcodeScanningService : IBarcodeScanningService
    {
        ScannerSymbology[] symbologies;
        Func<BarcodeScanResult, Task> onScanned;

        public bool IsScanning { get; private set; }

        /// <summary>What scans go to: null until InitializeScanner.</summary>
        public Func<BarcodeScanResult, Task> OnScanned => onScanned;

        public ScannerSymbology[] Symbologies => symbologies;

        public void InitializeScanner(object nativeview, ScannerSymbology[] symbologies, Func<BarcodeScanResult, Task> scanResult)
        {
            this.symbologies = symbologies;
            onScanned = scanResult;
        }

        public void StartScanning() => IsScanning = true;

        public void StopScanning() => IsScanning = false;

        /// <summary>The barcode in the image file, or null when none of the symbologies is found.</summary>
        public static BarcodeScanResult Decode(string path, ScannerSymbology[] symbologies)
        {
            using var decoded = SKBitmap.Decode(path) ?? throw new ArgumentException($"{path} is not an image");
            using var bitmap = decoded.ColorType == SKColorType.Bgra8888 ? decoded.Copy() : decoded.Copy(SKColorType.Bgra8888);
            var formats = new List<BarcodeFormat>();
            var wanted = symbologies == null || symbologies.Length == 0 ? new[] { ScannerSymbology.Unknown } : symbologies;
            if (wanted.Any(s => s == ScannerSymbology.PDF417 || s == ScannerSymbology.Unknown))
                formats.Add(BarcodeFormat.PDF_417);
            if (wanted.Any(s => s == ScannerSymbology.QR || s == ScannerSymbology.Unknown))
                formats.Add(BarcodeFormat.QR_CODE);

            var reader = new BarcodeReaderGeneric
            {
                AutoRotate = true,
                Options = { PossibleFormats = formats, TryHarder = true }
            };
            var result = reader.Decode(new RGBLuminanceSource(bitmap.Bytes, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.BGRA32));
            if (result == null)
                return null;
            return new BarcodeScanResult
            {
                BarcodeData = result.Text,
                Symbology = result.BarcodeFormat == BarcodeFormat.PDF_417 ? ScannerSymbology.PDF417
                    : result.BarcodeFormat == BarcodeFormat.QR_CODE ? ScannerSymbology.QR
                    : ScannerSymbology.Unknown
            };
        }
    }
}
