// Stand-in for the app's back end: what a vehicle registration's answer carries besides its data
// (Credentials.cs): the certificate image drawn from the registration, the barcode's PDF417 text
// in the fields the app's VehicleRegistrationBarcodeParser reads, and the taxes and fees of its
// renewal (Renewals.cs's fee schedule).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.SelriVex.Helpers;
using GarviRex.Common.Unified.TestData.VehicleRegistrations;
using SkiaSharp;

namespace ApiServer
{
    public static class VehicleRegistrations
    {
        public static IEnumerable<CredentialDataElementDto> Details(TestVehicleRegistrationBase registration)
        {
            var expires = registration.ExpirationDate?.Date ?? DateTime.Today;
            var penalty = VehicleRegistrationValidation.GetDaysUntilExpiration(expires) < 0 ? Renewals.RegistrationPenaltyFee : 0m;
            var fees = new Dictionary<string, string> { ["RENEWAL FEE"] = Money(Renewals.RegistrationFee) };
            if (penalty > 0)
                fees["PENALTY FEE"] = Money(penalty);
            fees["CONVENIENCE FEE"] = Money(Renewals.ConvenienceFee);
            var total = Renewals.RegistrationFee + penalty + Renewals.ConvenienceFee;
            fees["TOTAL FEES"] = Money(total);

            yield return new CredentialDataElementDto("CertificateImage", Certificate(registration), CredentialDataElementType.Image);
            yield return new CredentialDataElementDto("Barcode", Barcode(registration), CredentialDataElementType.Barcode);
            yield return new CredentialDataElementDto("Taxes", JsonSerializer.Serialize(new Dictionary<string, string> { ["TOTAL TAXES"] = Money(0m) }));
            yield return new CredentialDataElementDto("Fees", JsonSerializer.Serialize(fees));
            yield return new CredentialDataElementDto("TotalCharge", Money(total));
        }

        static string Money(decimal value) => value.ToString("$0.00", CultureInfo.InvariantCulture);

        static string Day(DateTime? value) => value?.ToString("yyyyMMdd", CultureInfo.InvariantCulture) ?? "";

        /// <summary>
        /// The PDF417 text: one field a line, a three-letter code then the value.
        /// </summary>
        internal static string Barcode(TestVehicleRegistrationBase registration)
            => string.Join("\n",
                "VAD" + registration.VIN,
                "RAM" + registration.LicensePlateNumber,
                "RAG" + Day(registration.ExpirationDate),
                "VAL" + registration.Description?.Year,
                "TAU" + Day(registration.AcquiredDate),
                "VAK" + registration.Description?.Model);

        /// <summary>
        /// The registration certificate as a PNG (base64), drawn from the registration's data.
        /// </summary>
        static string Certificate(TestVehicleRegistrationBase registration)
        {
            var description = registration.Description;
            return Convert.ToBase64String(Licenses.Card(SKColors.White, (registration.Address?.State ?? "") + "  VEHICLE REGISTRATION CERTIFICATE", 40, 60, 30, null,
                ("OWNER", registration.OwnerName),
                ("ADDRESS", $"{registration.Address?.Street}, {registration.Address?.City}, {registration.Address?.State} {registration.Address?.ZipCode}"),
                ("VIN", registration.VIN),
                ("PLATE / EXPIRES", $"{registration.LicensePlateNumber}   {registration.ExpirationDate:MM/dd/yyyy}"),
                ("YEAR / MAKE / MODEL / BODY / COLOR", $"{description?.Year} {description?.Make} {description?.Model} {description?.Body} {description?.Color}"),
                ("WEIGHT / ACQUIRED / FLAGS", $"{description?.Weight}   {registration.AcquiredDate:MM/dd/yyyy}   {registration.Flags}"),
                ("DRIVER'S LICENSE", registration.DriversLicenseNumber)));
        }
    }
}
