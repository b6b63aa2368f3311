/*
 * Turns raw barcode text into a ParsedBarcodeContract through a single synchronous ParseBarcode
 * call.
 */
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Forms.Features.ConcealedCarryPermit.Constants;
using GarviRex.Forms.Features.VehicleRegistration.Contracts;
using GarviRex.Forms.Helpers;
using Newtonsoft.Json;
using Serilog;

namespace GarviRex.Forms.Features.Scanner
{
    public interface IBarcodeParser
    {
        ParsedBarcodeContract ParseBarcode(string barcodeData);
    }
}
