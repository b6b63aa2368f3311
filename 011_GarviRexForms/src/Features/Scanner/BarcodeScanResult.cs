/*
 * Holds the raw text of one scanned barcode with its symbology.
 */
namespace GarviRex.Forms.Features.Scanner;

public class BarcodeScanResult
{
    public string BarcodeData { get; set; }
    public ScannerSymbology Symbology { get; set; }
    
}
