/*
 * Static format and date checks for vehicle registration input: VIN, plate, model year, driver's
 * license number, expiration and acquired dates, plus expiry status and renewal eligibility. Each
 * composite check such as IsValidVIN or IsValidYear is the AND of its length and character checks.
 * Every string check returns false for null or empty input rather than throwing. The expiry
 * helpers reuse IsValidExpirationDate by formatting the DateTimeOffset back to text. IsExpired
 * compares against the local date, while IsExpiring uses the UTC date.
 */
using System;
using System.Globalization;
using System.Linq;
using GarviRex.Common.Unified.Features.SelriVex.Features.Flags;

namespace GarviRex.Common.Unified.Features.SelriVex.Helpers;

public static class VehicleRegistrationValidation
{
    /// <summary>
    /// Accepts 1 to 17 letters or digits, so a short value like "ABC123" passes.
    /// char.IsLetterOrDigit is Unicode-aware, so non-ASCII letters and digits pass too.
    /// </summary>
    public static bool IsValidVIN(string vin)
    {
        return IsValidVINLength(vin) && IsValidVINString(vin);
    }

    public static bool IsValidVINLength(string vin)
    {
        if (string.IsNullOrEmpty(vin)) return false;
        return vin.Length is > 0 and <= 17;
    }

    public static bool IsValidVINString(string vin)
    {
        if (string.IsNullOrEmpty(vin)) return false;
        return !string.IsNullOrEmpty(vin) && vin.All(char.IsLetterOrDigit);
    }

    public static bool IsValidLicensePlateNumber(string licensePlateNumber)
    {
        // Spaces are removed only for the character test, while the length check counts them. "AB
        // 1234" is 7 characters and passes, but "ABC 12345" is 9 and fails. Other whitespace such
        // as tabs is not removed and fails IsLetterOrDigit.
        return IsValidLicensePlateNumberLength(licensePlateNumber) &&
               IsValidLicensePlateNumberString(licensePlateNumber);
    }

    public static bool IsValidLicensePlateNumberLength(string licensePlateNumber)
    {
        if (string.IsNullOrEmpty(licensePlateNumber)) return false;
        return licensePlateNumber.Length is > 0 and <= 8;
    }

    public static bool IsValidLicensePlateNumberString(string licensePlateNumber)
    {
        return !string.IsNullOrEmpty(licensePlateNumber) &&
               licensePlateNumber.Replace(" ", string.Empty).All(char.IsLetterOrDigit);
    }

    public static bool IsValidYear(string year)
    {
        if (!IsValidYearLength(year) || !IsValidYearString(year)) return false;
        if (!int.TryParse(year, out var parsedYear)) return false;
        // Both bounds are exclusive: with current UTC year Y, 1801 through Y+2 pass, while 1800
        // and Y+3 fail. char.IsDigit also accepts non-ASCII decimal digits, which int.TryParse
        // then rejects.
        return parsedYear > 1800 && parsedYear < DateTimeOffset.UtcNow.AddYears(3).Year;
    }

    public static bool IsValidYearLength(string year)
    {
        if (string.IsNullOrEmpty(year)) return false;
        return year.Length == 4;
    }

    public static bool IsValidYearString(string year)
    {
        if (string.IsNullOrEmpty(year)) return false;
        return !string.IsNullOrEmpty(year) && year.All(char.IsDigit);
    }

    public static bool IsValidDriversLicenseNumber(string driversLicenseNumber)
    {
        return IsValidDriversLicenseNumberLength(driversLicenseNumber) &&
               IsValidDriversLicenseNumberString(driversLicenseNumber);
    }

    /// <summary>
    /// Exactly nine characters, all digits: "012345678" passes, while eight or ten digits or any
    /// letter fail.
    /// </summary>
    public static bool IsValidDriversLicenseNumberLength(string driversLicenseNumber)
    {
        if (string.IsNullOrEmpty(driversLicenseNumber)) return false;
        return driversLicenseNumber.Length == 9;
    }

    public static bool IsValidDriversLicenseNumberString(string driversLicenseNumber)
    {
        if (string.IsNullOrEmpty(driversLicenseNumber)) return false;
        return !string.IsNullOrEmpty(driversLicenseNumber) && driversLicenseNumber.All(char.IsDigit);
    }

    public static bool IsValidExpirationDate(string expirationDate)
    {
        const string acceptFormat = "MMyyyy";

        // First tries a general parse with the current culture, then the exact "MMyyyy" form. For
        // example, "012023" becomes the first day of that month at midnight with the local offset.
        if (!DateTimeOffset.TryParse(expirationDate, out var parsedDate) &&
            !DateTimeOffset.TryParseExact(expirationDate, acceptFormat, null, DateTimeStyles.None, out parsedDate))
            return false;

        // Only the 1800 lower bound is enforced; any parseable later date is valid, however far in
        // the future.
        return parsedDate >= DateTimeOffset.Parse("01/01/1800");
    }

    public static bool IsValidAcquiredDate(string acquiredDate)
    {
        if (!DateTimeOffset.TryParse(acquiredDate, out _)) return false;
        // Accepts dates from 1800 up to, but not including, three days after the current moment.
        // The string is parsed again for each bound with the current culture, giving the same
        // value each time.
        return DateTimeOffset.Parse(acquiredDate) >= DateTimeOffset.Parse("1/1/1800") &&
               DateTimeOffset.Parse(acquiredDate) < DateTimeOffset.UtcNow.AddDays(3);
    }

    public static bool IsExpiredOrExpiring(DateTimeOffset expirationDate)
    {
        return IsExpired(expirationDate) || IsExpiring(expirationDate);
    }

    public static bool IsExpired(DateTimeOffset expirationDate)
    {
        // The value is turned back into text with the current culture and re-checked. Dates before
        // 1800, or text the culture cannot parse back, therefore count as neither expired nor
        // expiring.
        if (!IsValidExpirationDate(expirationDate.ToString())) return false;
        // Strict comparison with the local date, so a registration expiring today is not yet
        // expired.
        return DateTime.Now.Date > expirationDate.Date;
    }

    public static bool IsExpiring(DateTimeOffset expirationDate)
    {
        if (!IsValidExpirationDate(expirationDate.ToString())) return false;
        // Counts whole days between the UTC date and the expiration's own calendar date. Expiring
        // today gives 0, and 180 days out still counts, so a registration expiring today is
        // expiring but not expired.
        var expiresInDays = (expirationDate.Date - DateTime.UtcNow.Date).Days;
        return expiresInDays is <= 180 and >= 0;
    }

    /// <summary>
    /// A null or empty weight skips the weight test. Otherwise the weight must parse as an int no
    /// greater than 55000, so "55000" continues to the flag check while "55001" or "12,000" returns
    /// false. The else pairs with the inner if, so the limit is checked only after a successful
    /// parse.
    /// </summary>
    public static bool IsEligibleForRenewal(string weight, string flags)
    {
        // Exception for unparsable value
        if (!string.IsNullOrEmpty(weight))
            if (!int.TryParse(weight, out var parsedWeight))
                return false;
            else if (parsedWeight > 55000)
                return false;

        // When the weight passes, the answer comes entirely from
        // VehicleRegistrationFlagsHelper.IsRenewable on the flags string.
        return VehicleRegistrationFlagsHelper.IsRenewable(flags);
    }

    public static int GetDaysUntilExpiration(DateTimeOffset expirationDate)
    {
        // Uses the local date of the current moment, unlike IsExpiring's UTC date. The result
        // turns negative once the date has passed; one day after expiry gives -1.
        return (expirationDate.Date - DateTime.UtcNow.ToLocalTime().Date).Days;
    }
}
