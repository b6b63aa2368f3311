/*
 * Round-trips a sample licence through the AAMVA text that the barcode contract builds and the
 * app's BarcodeParser, checking the fields the link form uses. It also checks that text which is
 * no licence still parses to an object with no number.
 */
using GarviRex.Common.Unified.Features.Aamva;
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Common.Unified.TestData;
using GarviRex.Forms.Features.Scanner;
using Xunit;

namespace GarviRex.Tests
{
    // Linking a licence by scanning the back of the card (the app's BarcodeParser over AAMVA PDF417 text).
    public class LicenseBarcodeTests
    {
        [Fact]
        public void ScannedLicenceGivesTheFieldsTheLinkFormNeeds()
        {
            var license = TestLicenseHelper.DefaultLicense;
            var text = new AamvaBarcodeContract { LicenseInfo = license }.BuildAamvaString();

            var parsed = new BarcodeParser().ParseBarcode(text);

            Assert.Equal(DornetoCredentialType.DriverLicense, parsed.CredentialType);
            Assert.Equal(license.DriversLicenseNumber, parsed.DriverLicenseNumber);
            Assert.Equal(license.AuditNumber, parsed.AuditNumber);
            Assert.Equal(license.FirstName, parsed.FirstName);
            Assert.Equal(license.LastName, parsed.LastName);
            // Only the date parts are compared, so a time of day on either side cannot fail the
            // test.
            Assert.Equal(license.DateOfBirth.Date, parsed.DateOfBirth.Date);
        }

        [Fact]
        public void UnreadableBarcodeGivesAnEmptyContract()
        {
            var parsed = new BarcodeParser().ParseBarcode("not a licence");

            // The parser returns an object rather than null.
            Assert.NotNull(parsed);
            Assert.Null(parsed.DriverLicenseNumber);
        }
    }
}
