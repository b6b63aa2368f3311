/*
 * Turns a scanned vehicle-registration barcode into a VehicleRegistrationViewModel. The text is
 * cut into lines, and the first three characters of each line select the property that receives
 * the rest of the line. Dates go through one fixed-format helper, so a malformed date never raises
 * an exception.
 */
using System;
using System.Linq;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;

namespace GarviRex.Forms.Features.VehicleRegistration.Helpers;

public static class VehicleRegistrationBarcodeParser
{
    /// <summary>
    /// Returns null for null or empty input; otherwise always returns a model, even if no line
    /// matches.
    /// </summary>
    public static VehicleRegistrationViewModel ParseBarcode(string barcodeData)
    {
        if (string.IsNullOrEmpty(barcodeData))
        {
            return null;
        }

        var result = new VehicleRegistrationViewModel();

        // Carriage returns are removed so both CRLF and LF endings split cleanly. Lines of three
        // characters or fewer are dropped, so a code with no value leaves its property untouched.
        var fields = barcodeData.Replace("\r", "").Split('\n')
            .Where(singleElement => singleElement != "" && singleElement.Length > 3);

        foreach (var element in fields)
        {
            // The code is upper-cased, so "ram" matches like "RAM"; for "RAMABC123" the value is
            // "ABC123". When a code repeats, the later line overwrites the earlier one.
            var fieldName = element.Substring(0, 3).ToUpper();
            var value = element.Substring(3, element.Length - 3);

            switch (fieldName)
            {
                case "VAD":
                    result.VIN = value;
                    break;
                case "RAM":
                    result.LicensePlateNumber = value;
                    break;
                case "RAG":
                    // An unparseable date falls back to the property type's default value, while
                    // AcquiredDate below receives null instead.
                    result.ExpirationDate = ParseDateString(value) ?? default;
                    break;
                case "VAL":
                    result.Description.Year = value;
                    break;
                case "TAU":
                    result.AcquiredDate = ParseDateString(value);
                    break;
                case "VAK":
                    result.Description.Model = value;
                    break;
                // Unknown codes are ignored.
                default:
                    break;
            }
        }

        return result;
    }

    /// <summary>
    /// Accepts exactly eight digits in year-month-day order under the invariant culture. Any other
    /// text, including surrounding spaces, throws and yields null. The parsed DateTime converts
    /// implicitly to DateTimeOffset.
    /// </summary>
    private static DateTimeOffset? ParseDateString(string dateString)
    {
        try
        {
            return DateTime.ParseExact(dateString, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            return null;
        }
    }
}
