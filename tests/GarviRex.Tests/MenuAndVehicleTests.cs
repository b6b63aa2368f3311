/*
 * Drives a simulated app Device against the shared Backend through text commands and its screen
 * and log output. Tests cover vehicle registrations (find, filter, remove, re-add, paid renewal,
 * support request with a rendered barcode), wildlife licences, organ donor status and the Menu's
 * links and settings. Licences come from the shared pool through TakeLicense with a predicate.
 * WithLicense registers a device and then links the licence, in that order. Any direct reads or
 * writes of Backend.Shared.Store are made inside Store.Lock.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ApiServer;
using GarviRex.Common.Rendering.PDF417;
using GarviRex.Common.Unified.Features.SelriVex.Constants;
using GarviRex.Common.Unified.Features.SelriVex.Domain;
using GarviRex.Common.Unified.TestData;
using GarviRex.Common.Unified.TestData.Licenses;
using GarviRex.Common.Unified.TestData.VehicleRegistrations;
using GarviRex.Tests.Helpers;
using SkiaSharp;
using Xunit;

namespace GarviRex.Tests
{
    // Vehicle registrations and their renewal, wildlife licences and the Menu's services.
    public class MenuAndVehicleTests
    {
        /// <summary>The seed registrations on file for the licence (its own number or listed by it).</summary>
        static bool HasRegistrations(TestLicenseBase license)
            => license.GetCredentials().Any() || TestVehicleRegistrationHelper.TestVehicleRegistrations.Any(v => v.DriversLicenseNumber == license.DriversLicenseNumber);

        /// <summary>A licence with no registrations and no wildlife licences.</summary>
        static TestLicenseBase PlainLicense()
            => Backend.Shared.TakeLicense(l => !HasRegistrations(l) && l.DriversLicenseNumber != SampleLicenseNumbers.StateIdValidOver21);

        /// <summary>
        /// Taps a Home tile; they show no text (HomePage.2.xaml.cs): after the licence, in order the
        /// RALDEVIA licences, the permit, vehicle registrations, Medicaid, health cards and mDL.
        /// </summary>
        static void TapTile(Device device, int tile)
        {
            // Settle returns the settled screen text; the regex collects the number that starts
            // each tappable line, and taps[0] is skipped, so tile 0 is the second match.
            var taps = Regex.Matches(device.Settle(), @"^\s*(\d+) \[tap\] ", RegexOptions.Multiline);
            // The tile is tapped by its number, because it has no text to tap by.
            device.Send($"tap {taps[tile + 1].Groups[1].Value}");
        }

        static Device WithLicense(TestLicenseBase license, params string[] arguments)
        {
            // Arguments are passed on to the device, such as --photo with an image path.
            var device = new Device(Backend.Shared, null, arguments);
            device.Register();
            device.LinkLicense(license);
            return device;
        }

        [Fact]
        public void RegistrationsAreFoundShownRemovedAndAddedAgain()
        {
            var license = Backend.Shared.TakeLicense(HasRegistrations);
            using var device = WithLicense(license);
            // Tile 2 is vehicle registrations: tile 0 is the wildlife licences and tile 1 the
            // permit.
            TapTile(device, 2);
            device.Tap("Find My Vehicle Registrations");
            // The search ends in a notice that some registrations are ineligible; it must be
            // dismissed before the filters can be used.
            device.WaitFor("but not all registrations are eligible");
            device.Tap("Dismiss");
            device.WaitFor("[label, tap] Ineligible");
            device.Tap("Ineligible");
            device.WaitFor("VIN XYZ00000000000001");
            // a list page left behind (the bug of two re-adds) before the one the user works in
            device.Send("back");
            // the tile counts the expired and expiring ones once Home has the new summary
            device.WaitFor("[tap] 2");
            TapTile(device, 2);
            device.WaitFor("PAGE Vehicle Registrations");
            // the first is the expired one, whose renewal has a penalty
            device.Tap("View Details");
            // WaitFor returns the screen text that holds the marker, which the assertions below
            // search.
            var details = device.WaitFor("View Certificate");
            Assert.Contains("ABC00000000000002", details);
            Assert.Contains("PENALTY FEE", details);
            Assert.Contains("$53.50", details);
            // its barcode, drawn at the page's width, reads back once the page is laid out
            device.Settle();
            // The image path is taken from the details text and decoded as a barcode; it must
            // contain the registration's VIN.
            Assert.Contains("ABC00000000000002", LicenseTests.Decode(Regex.Match(details, @"\[image\] (\S+/screen/\S+)").Groups[1].Value));
            device.Tap("View Certificate");
            Assert.Matches(@"\[image\] .*\.png", device.WaitFor("PAGE Registration Certificate"));
            device.Send("back");
            device.Tap("Remove");
            device.WaitFor("DIALOG Remove Vehicle Registration?");
            // The second "Remove" is the confirming button in the dialog.
            device.Tap("Remove");
            device.WaitFor("PAGE Vehicle Registrations (VehicleRegistrationListPage)");
            device.Tap("Removed");
            device.WaitFor("VIN ABC00000000000002");
            // After the re-add the Removed filter is empty.
            device.Tap("Re-add Vehicle");
            device.WaitFor("No deleted registrations found.");
            device.Tap("Added");
            // The Added filter now shows both VINs again.
            Assert.Contains("VIN ABC00000000000002", device.WaitFor("VIN ABC00000000000001"));
            lock (Backend.Shared.Store.Lock)
                Assert.DoesNotContain(Backend.Shared.Store.Users.Single(u => u.DriverLicenseNumber == license.DriversLicenseNumber).Credentials, c => c.Removed);
        }

        /// <summary>Renews the first registration of the list up to the payment page.</summary>
        static void RenewToCheckout(Device device)
        {
            device.Tap("Renew Now");
            device.Tap("Confirm");
            device.Tap("unchecked");
            // The trailing newline makes the button text end at the amount, so a longer amount
            // cannot match as a prefix.
            device.WaitFor("[button] Checkout $53.50\n");
            device.Tap("Checkout");
            device.WaitFor("[web]");
        }

        [Fact]
        public void ARegistrationRenewalIsDeclinedUntilTheTestPaysItThenTheServerRecordsIt()
        {
            // the sample registrations are in this holder's name, so only this holder may renew them
            var license = Backend.Shared.TakeLicense(l => l.DriversLicenseNumber == SampleLicenseNumbers.SampleUserVaccinated);
            using var device = new Device(Backend.Shared);
            // Register returns the account email, which keys the order and the purchase on the
            // backend.
            var email = device.Register();
            device.LinkLicense(license);
            TapTile(device, 2);
            device.Tap("Find My Vehicle Registrations");
            device.Tap("Dismiss");
            // the first is the expired one
            RenewToCheckout(device);
            // The order is not yet paid, so this attempt is declined.
            device.Tap("/payment/");
            device.WaitFor("Payment declined");
            device.Tap("Return to GarviRex");
            device.WaitFor("PAGE Vehicle Registrations");
            RenewToCheckout(device);
            // Marking the order paid before the payment link is tapped makes the second attempt
            // approved.
            Backend.Shared.MarkOrderPaid(email);
            device.Tap("/payment/");
            device.WaitFor("Payment Approved");
            var recorded = Backend.Shared.RecordedPurchase(email);
            // The recorded purchase must name the expired registration's ReferenceId under the
            // kind "registration".
            Assert.Equal(("registration", TestVehicleRegistrationHelper.Expired.ReferenceId.ToString()), (recorded.Kind, recorded.ReferenceId));
            // pending now, and its renewal reaches no second checkout
            device.Tap("Dismiss");
            device.WaitFor("[tap] 2");
            TapTile(device, 2);
            // the list is searched again after a renewal
            device.Tap("Dismiss");
            device.WaitFor("Pending Renewal");
            device.Tap("View Details");
            device.WaitFor("View Certificate");
            device.Tap("Renew Now");
            device.Tap("Confirm");
            // The pending registration cannot be renewed again, so no second checkout is reached.
            device.WaitFor("no longer eligible for renewal");
        }

        [Fact]
        public void ASupportRequestNeedsAPhotoAndTakesAScannedRegistration()
        {
            // A PDF417 code for the active registration is drawn 600 wide on a white 640x400
            // canvas with a 20-pixel offset, then saved as a PNG.
            var barcode = Path.Combine(Backend.NewFolder("registration"), "registration.png");
            using (var surface = SKSurface.Create(new SKImageInfo(640, 400)))
            {
                surface.Canvas.Clear(SKColors.White);
                surface.Canvas.Translate(20, 20);
                new RenderPdf417Code { TargetWidth = 600, Pdf417Contents = VehicleRegistrations.Barcode(TestVehicleRegistrationHelper.Active) }.OnPainting(surface.Canvas);
                using var png = surface.Snapshot().Encode(SKEncodedImageFormat.Png, 100);
                File.WriteAllBytes(barcode, png.ToArray());
            }
            // The device starts with the barcode file as its --photo argument; the same file is
            // later sent with the scan command.
            using var device = WithLicense(PlainLicense(), "--photo", barcode);
            TapTile(device, 2);
            device.Tap("Find My Vehicle Registrations");
            // A plain licence has no registrations, which leads to the support request path.
            device.WaitFor("No Registrations Found");
            device.Tap("Submit Support Request");
            device.WaitFor("PAGE Submit Support Request");
            device.Tap("Submit");
            // Submitting without an image is refused with this message.
            device.WaitFor("You must include an image of the vehicle registration");
            device.Tap("Dismiss");
            device.Tap("Scan Registration");
            device.Tap("Accept");
            // The screen settles before the scan is sent, so the scanner page is up to receive it.
            device.Settle();
            device.Send("scan " + barcode);
            device.WaitFor("ABC00000000000001");
            device.Tap("Take Photo");
            device.WaitFor("Retake Photo");
            device.Tap("Submit");
            device.WaitFor("Your information has been submitted");
        }

        [Fact]
        public void TheWildlifeHolderSeesLicencesAndTagsAndOpensTheLicensingSite()
        {
            // This holder has wildlife licences; PlainLicense excludes this number for that
            // reason.
            using var device = WithLicense(Backend.Shared.TakeLicense(l => l.DriversLicenseNumber == SampleLicenseNumbers.StateIdValidOver21));
            TapTile(device, 0);
            device.Tap("Add My RALDEVIA Licenses");
            var card = device.WaitFor("Validate My Tags");
            Assert.Contains("Basic Hunting", card);
            Assert.Contains("#D0040217-1", card);
            device.Tap("Validate My Tags");
            device.Tap("Validate Online");
            // WaitForOutput matches the logged browser call only up to "token=", since the token
            // varies.
            device.WaitForOutput("[device] Browser.OpenAsync https://garvirex.example/wildlife/validate-tags?customer=40217&token=");
            device.Tap("Go To RALDEVIA Account");
            device.WaitForOutput("[device] Browser.OpenAsync https://garvirex.example/wildlife/dashboard?customer=40217&token=");
        }

        [Fact]
        public void AHolderWithoutWildlifeLicencesIsToldNoneWereFound()
        {
            using var device = WithLicense(PlainLicense());
            TapTile(device, 0);
            device.Tap("Add My RALDEVIA Licenses");
            device.WaitFor(Wildlife.NoWildlifeLicenses);
        }

        [Fact]
        public void OrganDonorStatusAndRegistration()
        {
            var license = PlainLicense();
            using var device = WithLicense(license);
            device.Tap("Menu");
            // unlinked on another phone meanwhile: the status comes back as an error without a result
            User user;
            lock (Backend.Shared.Store.Lock)
            {
                user = Backend.Shared.Store.Users.Single(u => u.DriverLicenseNumber == license.DriversLicenseNumber);
                // Clearing the licence number under the lock has the same effect as an unlink on
                // another phone.
                user.DriverLicenseNumber = null;
            }
            device.Tap("Organ Donor Status");
            device.WaitFor("We were unable to locate an Organ Donor registration");
            device.Tap("Dismiss");
            lock (Backend.Shared.Store.Lock)
                user.DriverLicenseNumber = license.DriversLicenseNumber;
            device.Tap("Organ Donor Status");
            device.WaitFor("We were unable to locate an Organ Donor registration");
            device.Tap("Click here to register");
            device.WaitForOutput("[device] Launcher.OpenAsync https://garvirex.example/organ-donor/register");
            // The status page also shows when it was last checked.
            Assert.Contains("Last checked", device.Settle());
        }

        [Fact]
        public void AnImportNotFoundSearchResultReadsAsNotFound()
        {
            var registration = new VehicleRegistrationDto().SetSearchResult(SearchVehicleRegistrationResponseType.ImportNotFound);
            // ImportNotFound is shown with the same message as NotFound.
            Assert.Equal(SearchVehicleRegistrationResponseMessageHelper.NotFound, registration.SearchResponseMessage);
        }

        [Fact]
        public void AHotlineIsCalledTextedAndVisited()
        {
            using var device = new Device(Backend.Shared);
            device.Register();
            device.Tap("Menu");
            device.Tap("Emergency & Crisis Hotlines");
            device.WaitFor("Crisis Line");
            device.Tap("Call");
            device.WaitForOutput("[device] PhoneDialer.Open 988");
            device.Tap("Text");
            device.WaitForOutput("[device] Sms.ComposeAsync to 988");
            device.Tap("Visit");
            device.WaitForOutput("[device] Launcher.OpenAsync https://garvirex.example/omv");
        }

        [Fact]
        public void TheInformationLinksOpenAndTheAppIsShared()
        {
            using var device = new Device(Backend.Shared);
            device.Register();
            device.Tap("Menu");
            foreach (var (item, opened) in new[]
            {
                ("Help & FAQ", "https://garvirex.example/support"),
                ("Privacy Policy", "https://garvirex.example/privacy/"),
                ("Join the IdPocket Team", "https://torvevik.example/careers"),
                ("Share", "Share.RequestAsync text \"GarviRex\": Carry your driver's license on your phone. https://garvirex.example/")
            })
            {
                device.Tap(item);
                // Each menu item is tapped and its expected launch or share output is awaited
                // before the next one.
                device.WaitForOutput(opened);
            }
            device.Tap("Unclaimed Property Search");
            // The unclaimed-property link asks for confirmation before it launches.
            device.Tap("Continue");
            device.WaitForOutput("[device] Launcher.OpenAsync https://dorneto.unclaimedproperty.example");
            device.Tap("Terms & Conditions");
            device.WaitFor("PAGE Terms of Use");
            device.Send("back");
            device.Tap("About Torvevik");
            device.WaitFor("PAGE About Torvevik");
        }

        [Fact]
        public void DiagnosticLogsOpenAndKeepTheirSwitchAndTheFaceTecVersionShows()
        {
            using var device = new Device(Backend.Shared);
            device.Register();
            device.Tap("Menu");
            device.Tap("FaceTec: Tap to get version");
            device.WaitFor("FaceTec Version: host");
            device.Tap("Diagnostic Logging");
            device.WaitFor("PAGE Diagnostic Logs");
            // Tapping the switch while it shows "off" turns it on.
            device.Tap("off");
            device.WaitFor("[switch] on");
            device.Send("back");
            device.WaitFor("PAGE Menu");
            device.Tap("Diagnostic Logging");
            // Reopening the page shows the switch still on, so the setting outlives leaving the
            // page.
            Assert.Contains("[switch] on", device.WaitFor("PAGE Diagnostic Logs"));
        }
    }
}
