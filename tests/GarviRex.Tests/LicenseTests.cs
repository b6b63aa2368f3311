/*
 * Drives the driver-licence screens of a Device against the shared back end and checks the result
 * both on screen and in the server's store. Most tests take a sample licence, register a new
 * account and link the licence, then tap through a flow by its visible text. Barcodes pass as
 * image files: the licence's PDF417 is drawn with SkiaSharp and sent to a device as a scan, and
 * Decode reads a code image from a screen with ZXing. Restart tests dispose a device and start
 * another on its DataFolder, so stored state carries over.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.RegularExpressions;
using System.Threading;
using GarviRex.Common.Rendering.PDF417;
using GarviRex.Common.Unified.Features.Aamva;
using GarviRex.Common.Unified.Features.VerifyYou;
using GarviRex.Common.Unified.Features.VerifyYouRemote;
using GarviRex.Common.Unified.Helpers;
using GarviRex.Common.Unified.TestData;
using GarviRex.Common.Unified.TestData.Licenses;
using GarviRex.Tests.Helpers;
using SkiaSharp;
using ZXing;
using Xunit;

namespace GarviRex.Tests
{
    // The driver-licence jobs (13-20) from the start against the back end.
    public class LicenseTests
    {
        /// <summary>A valid sample licence no other test links.</summary>
        static TestLicenseBase ValidLicense() => Backend.Shared.TakeLicense(license => LicenseStatusHelper.IsValid(license.PersonalStatus));

        /// <summary>Registers, has the test's own call purchase the account's licence, and links it up to Home; returns the e-mail.</summary>
        static string LinkPurchased(Device device, TestLicenseBase license)
        {
            // The server marks the account purchased before the link, and purchased: true is
            // passed so LinkLicense links into an already purchased account.
            var email = device.Register();
            Backend.Shared.MarkPurchased(email);
            device.LinkLicense(license, purchased: true);
            return email;
        }

        /// <summary>The text of the barcode in an image file.</summary>
        internal static string Decode(string path)
        {
            // The copy to Bgra8888 makes the pixel bytes match the BGRA32 layout given to
            // RGBLuminanceSource below, whatever format the file decoded to.
            using var bitmap = SKBitmap.Decode(path).Copy(SKColorType.Bgra8888);
            var reader = new BarcodeReaderGeneric { Options = { TryHarder = true } };
            return reader.Decode(new RGBLuminanceSource(bitmap.Bytes, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.BGRA32))?.Text;
        }

        /// <summary>The first line after the line showing the text that holds the marker (an image's path, a switch's number).</summary>
        static string LineAfter(string screen, string text, string marker) =>
            screen.Substring(screen.IndexOf(text, StringComparison.Ordinal)).Split('\n').First(line => line.Contains(marker));

        [Fact]
        public void LinkAScannedSampleLicense()
        {
            var license = ValidLicense();
            var file = Path.Combine(Backend.NewFolder("card"), "back.png");
            // The PDF417's contents are the licence's AAMVA text, so a scan of it carries that
            // licence's fields.
            var barcode = new RenderPdf417Code { Pdf417Contents = new AamvaBarcodeContract { LicenseInfo = license }.BuildAamvaString() };
            // The image is 40 pixels wider than the code and the canvas is shifted by 20, giving a
            // white margin of 20 on each side; with a TargetWidth of 500 the PNG is 540 wide and
            // the code spans x 20 to 520.
            using (var surface = SKSurface.Create(new SKImageInfo(barcode.TargetWidth + 40, 600)))
            {
                surface.Canvas.Clear(SKColors.White);
                surface.Canvas.Translate(20, 20);
                barcode.OnPainting(surface.Canvas);
                using var png = surface.Snapshot().Encode(SKEncodedImageFormat.Png, 100);
                File.WriteAllBytes(file, png.ToArray());
            }

            using var device = new Device(Backend.Shared);
            device.Register();
            device.WaitFor("Scan License Barcode");
            device.Settle();
            device.Tap("Scan License Barcode");
            device.Tap("Accept");
            device.WaitFor("Scan the back of your license");
            device.Send($"scan {file}");
            // The licence number showing in an entry means the scan filled in the link form.
            device.WaitFor("[entry] " + license.DriversLicenseNumber);
            device.Tap("Add License");
            device.WaitFor("Purchase License");
        }

        [Fact]
        public void AFailedLinkShowsItsErrorOnce()
        {
            var license = ValidLicense();
            using var device = new Device(Backend.Shared);
            device.Register();
            device.Type("(First Name)", license.FirstName);
            device.Type("(Last Name)", license.LastName);
            device.Type("(123456789)", license.DriversLicenseNumber);
            // The audit number is made to differ from the licence's: 0000, or 0001 when the
            // licence's own is 0000, so the other fields match but the lookup cannot.
            device.Type("(1234)", license.AuditNumber == "0000" ? "0001" : "0000");
            device.Tap("Add License");
            // the view model's error, not the API service's "Oops" before it
            Assert.Contains("POPUP (Popup)\n  1 [label] Not Found\n", device.WaitFor("We could not find a license matching"));
            device.Tap("Dismiss");
            device.WaitFor("[button] Add License\n");
        }

        [Fact]
        public void HomeShowsTheStatusAndARestartRefreshesIt()
        {
            var license = ValidLicense();
            string data;
            using (var device = new Device(Backend.Shared))
            {
                var email = device.Register();
                device.LinkLicense(license);
                // Marked purchased only after the link, so the first run never saw it; the
                // restarted device must fetch the status again to show Tap to View.
                Backend.Shared.MarkPurchased(email);
                data = device.DataFolder;
            }
            using var restarted = new Device(Backend.Shared, data);
            restarted.EnterPin("Enter your PIN");
            restarted.WaitFor("Tap to View");
            // a licence that expires within the renewal window is offered its renewal
            restarted.Tap("Renew License");
            restarted.WaitFor("Check Renewal Eligibility");
        }

        [Fact]
        public void APurchasedLicenceShowsItsDetailsAndFullScreen()
        {
            var license = ValidLicense();
            using var device = new Device(Backend.Shared);
            LinkPurchased(device, license);
            device.Tap("Tap to View");
            var details = device.WaitFor("PAGE License Details");
            Assert.Contains($"[label] {license.LicenseDocument.ExpirationDate:MMM d, yyyy}", details);
            Assert.Contains("[button] Renew Now", details);
            Assert.Contains("[button] Purchase Duplicate", details);
            // the back's PDF417, drawn at the page's width, verifies on another phone's Scan tab
            device.Settle();
            using (var verifier = VerifierTests.Verifier())
            {
                // The regex takes the first image path with a screen folder in it from the details
                // page, the drawn PDF417, and hands it to the verifier as a scan.
                verifier.Send("scan " + Regex.Match(details, @"\[image\] (\S+/screen/\S+)").Groups[1].Value);
                Assert.Contains($"{license.LastName}, {license.FirstName}", verifier.WaitFor("VALID License"));
            }
            // the licence's picture, which opens full screen
            var picture = Path.Combine(device.DataFolder, "files", "license-rendering.png");
            device.Tap(picture);
            Assert.Contains("[image] " + picture, device.WaitFor("PAGE License (LicenseFullScreenPage)"));
        }

        [Fact]
        public void UnlinkALicense()
        {
            var license = ValidLicense();
            using var device = new Device(Backend.Shared);
            var email = device.Register();
            device.LinkLicense(license);
            device.Tap("Menu");
            device.Tap("Unlink License From Account");
            device.WaitFor("Unlink?");
            device.Tap("Unlink");
            device.WaitFor("Your license has been successfully unlinked from this account.");
            Assert.Null(Backend.Shared.Store.FindUser(email).DriverLicenseNumber);
        }

        /// <summary>The secret the server issued with an account's licence.</summary>
        sealed class AccountSecret : ISharedSecretProvider
        {
            readonly ApiServer.User user;
            public AccountSecret(ApiServer.User user) => this.user = user;
            /// <summary>
            /// Every id gets the account's licence secret, with the id echoed back.
            /// </summary>
            public SecretResult GetSecretById(int secretId) => new SecretResult { DeviceSecretId = secretId, SecretKey = user.LicenseSecretBytes };
            /// <summary>
            /// Every nonce is accepted, so the same code can be decoded again and again while
            /// polling below.
            /// </summary>
            public bool ValidNonce(long nonce, int resultDeviceSecretId) => true;
        }

        [Fact]
        public void TheVerifyYouCodeCarriesTheChosenData()
        {
            var license = ValidLicense();
            using var device = new Device(Backend.Shared);
            var email = LinkPurchased(device, license);
            device.Tap("Share");
            device.WaitFor("[label] LICENSE NUMBER");
            // The screen is captured once and read twice below: for the number's switch and for
            // the code image's path.
            var screen = device.Settle();
            // the number is switched off; the name stays on
            device.Send("tap " + LineAfter(screen, "[label] LICENSE NUMBER", "[switch]").Split('[')[0].Trim());
            // The provider is given the account's licence secret and a span of five minutes, so it
            // can decode the code the app draws.
            var provider = new VerifyYouProvider(new AccountSecret(Backend.Shared.Store.FindUser(email)), TimeSpan.FromMinutes(5));
            // The image path comes from the capture made before the tap; the polling below relies
            // on the file at that path changing after the tap.
            var code = LineAfter(screen, "Verify You", "[image]").Split("[image] ")[1];
            // Polls for up to 10000 ms until the decoded scopes lose LicenseNumberAccess, since
            // the code is redrawn some time after the switch is tapped.
            Assert.True(SpinWait.SpinUntil(() => !provider.Decode(Decode(code)).VerifyYouDataScopesFlags.HasFlag(VerifyYouDataScopes.LicenseNumberAccess), 10000));
            Assert.True(provider.Decode(Decode(code)).VerifyYouDataScopesFlags.HasFlag(VerifyYouDataScopes.LicenseNameAccess));
        }

        [Fact]
        public void ARemoteVerificationByCodeIsApprovedOrDenied()
        {
            var license = ValidLicense();
            using var device = new Device(Backend.Shared);
            LinkPurchased(device, license);
            using var requester = new HttpClient { BaseAddress = new Uri(Backend.Shared.Url) };
            // Each answer gets a fresh session, so one run covers both outcomes.
            foreach (var answer in new[] { "Approve", "Deny" })
            {
                // A session asking only for the name; its code is what the holder types into the
                // app, and .Result blocks until the server answers.
                var session = requester.PostAsJsonAsync("/api/v1/verify-you-remote/session?dataScopes=Name", new StartVerifyYouRemoteSessionRequestContract { ByUser = "clerk@example.com" }).Result
                    .Content.ReadFromJsonAsync<StartVerifyYouRemoteSessionResultContract>().Result;
                device.Tap("Share");
                device.Tap("Remote Verify");
                device.Type("Remote Verify You Code", session.Code);
                device.Tap("Submit");
                device.WaitFor("clerk@example.com asks to verify your name.");
                device.Tap(answer);
                device.WaitFor(answer == "Approve" ? "Remote Verification Successful" : "Remote Verification Rejected");
                device.Tap("Close");
                // After the holder answers, the server's session is read back; Approved must be
                // true for Approve and false for Deny.
                var result = requester.GetFromJsonAsync<VerifyYouProRemoteSessionResponse>($"/api/v1/verify-you-remote/session/{session.Code}").Result;
                Assert.Equal(answer == "Approve", result.Approved);
            }
        }

        [Fact]
        public void ARenewalIsDeclinedUntilTheTestPaysItThenTheServerRecordsIt()
        {
            var license = ValidLicense();
            using var device = new Device(Backend.Shared);
            var email = device.Register();
            device.LinkLicense(license);
            device.Tap("Menu");
            device.Tap("Renew Physical License/ID");
            device.Tap("Cancel");
            device.WaitFor("PAGE Menu");
            // declined, and back to the Menu (the Menu appeared again after the modal pages: one
            // payment page still, not one per appearance); then paid
            foreach (var paid in new[] { false, true })
            {
                device.Tap("Renew Physical License/ID");
                device.Tap("Check Renewal Eligibility");
                device.WaitFor("Your License is eligible for online renewal!");
                device.Tap("Continue");
                device.WaitFor("Confirm Address");
                device.Tap("Confirm");
                device.Tap("/payment/");
                device.WaitFor("Payment declined");
                // On the second pass the loop stops on the declined payment page, so the tap after
                // the order is marked paid retries that same page.
                if (paid)
                    break;
                device.Tap("Return to GarviRex");
                device.WaitFor("PAGE Menu");
            }
            // Payment is marked only after both declines, so the approval below comes from the
            // retried page.
            Backend.Shared.MarkOrderPaid(email);
            device.Tap("/payment/");
            device.WaitFor("Payment Approved");
            Assert.NotNull(Backend.Shared.RecordedPurchase(email));
        }

        [Fact]
        public void ADuplicateOfALicenceFarFromExpiryIsCancelledThenPaidByTheTest()
        {
            // a licence of the test's own in the server's seeds, far from expiry: the Menu offers
            // the duplicate only to a licence it does not offer the renewal
            var license = Backend.Shared.TakeLicense();
            license.LicenseDocument.ExpirationDate = DateTime.Today.AddYears(3);
            // Read before the order because the same license object shows the server's changed
            // audit number afterwards.
            var auditNumber = license.AuditNumber;
            using var device = new Device(Backend.Shared);
            var email = device.Register();
            device.LinkLicense(license);
            device.Tap("Menu");
            device.Tap("Order Duplicate License/ID");
            device.Tap("Check Eligibility");
            device.WaitFor("Your license is eligible for duplication!");
            device.Tap("Continue");
            device.WaitFor("Confirm Address");
            device.Tap("Confirm");
            // The first payment is declined and the order abandoned; the second order's page is
            // left open while the test pays it.
            device.Tap("/payment/");
            device.WaitFor("Payment declined");
            device.Tap("Return to GarviRex");
            device.WaitFor("PAGE Menu");
            device.Tap("Order Duplicate License/ID");
            device.Tap("Check Eligibility");
            device.WaitFor("Your license is eligible for duplication!");
            device.Tap("Continue");
            device.WaitFor("Confirm Address");
            device.Tap("Confirm");
            // The web payment page is up before the order is marked paid, so the tap that follows
            // is what completes it.
            device.WaitFor("[web]");
            Backend.Shared.MarkOrderPaid(email);
            device.Tap("/payment/");
            device.WaitFor("Thank you for ordering a duplicate");
            Assert.Equal("duplicate", Backend.Shared.RecordedPurchase(email).Kind);
            // a new card: the server's record of the licence (this one) has a new audit number;
            // the app opened again offers the update, and the licence is linked again with it
            Assert.NotEqual(auditNumber, license.AuditNumber);
            // Disposed before a second device opens the same data folder; the using declaration
            // still calls Dispose again when the method ends.
            device.Dispose();
            using var restarted = new Device(Backend.Shared, device.DataFolder);
            restarted.EnterPin("Enter your PIN");
            restarted.WaitFor("Do you want to update your digital license?");
            restarted.Tap("Update");
            // The licence is linked again, now with the new audit number the server gave it.
            restarted.LinkLicense(license);
        }
    }
}
