using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Idp;
using GarviRex.Forms.Features.ConcealedCarryPermit.Constants;
using GarviRex.Forms.Features.VehicleRegistration.Contracts;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.MudState;
using GarviRex.Forms.VersionClient;
using Newtonsoft.Json;
using Serilog;
using Constants = GarviRex.Forms.Features.CredentialVerification.Constants;

namespace GarviRex.Forms.Features.Scanner
{
    /// <summary>
    /// Turns raw scanned barcode text into a parsed contract.
    /// </summary>
    public interface IBarcodeParser
    {
        ParsedBarcodeContract ParseBarcode(string barcodeData);
    }
}
