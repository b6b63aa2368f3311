/*
 * Drives the app end to end through Device hosts against the shared Backend, checking printed
 * screens and the server's store. Each test takes a licence no other test links and registers a
 * new account, so the tests stay apart while sharing one server. The usual order is Register,
 * LinkLicense, then Settle before tapping one of Home's tiles. One test adds a second host as a
 * verifier that scans the QR code the holder's phone shows.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ApiServer;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Helpers;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Contracts;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Extensions;
using GarviRex.Common.Unified.TestData.ConcealedCarryPermits;
using GarviRex.Common.Unified.TestData.Licenses;
using GarviRex.Tests.Helpers;
using SkiaSharp;
using Xunit;

namespace GarviRex.Tests
{
    // Credentials from Home's tiles and the health card assistance form.
    public class CredentialTests
    {
        /// <summary>The number of the nth item of the screen printed as the given kind and text (1 is the first).</summary>
        static string Nth(string screen, string line, int nth)
            => Regex.Matches(screen, @"^\s*(\d+) " + Regex.Escape(line) + "$", RegexOptions.Multiline).ElementAtOrDefault(nth - 1)?.Groups[1].Value ?? throw new Exception(screen);

        /// <summary>
        /// Nth matches lines like "  4 [tap] (Frame)" and returns the nth one's number: with frames
        /// 4 and 9, nth 2 gives "9". When there are fewer matches it throws with the screen as the
        /// message.
        /// </summary>
        [Fact]
        public void HealthCardsOfTheHolderAndADependentAreAddedVerifiedExportedRefreshedAndRemoved()
        {
            // A fresh licence only fits if its own number matches. Otherwise the first untaken
            // sample with this number is marked taken, so no other test links it.
            var license = Backend.Shared.TakeLicense(l => l.DriversLicenseNumber == SampleLicenseNumbers.SampleUserBoosterVaccinated);
            using var device = new Device(Backend.Shared);
            var email = device.Register();
            device.LinkLicense(license);
            // Home is settled first, so nothing still loading replaces the tile before it is
            // tapped.
            device.Settle();
            device.Tap("btnHealthCard");
            device.Tap("Add My SMART Health Card");
            device.WaitFor("Primary");
            device.Tap("(ExpandQRCommand)");
            // The popup prints the QR code as "[image] <path>". That path is what the scan command
            // further down feeds to the camera.
            var qrCode = Regex.Match(device.WaitFor("ExpandQrPopup"), @"\[image\] (\S+)").Groups[1].Value;
            device.Tap("Dismiss");
            device.Tap("Scan");
            device.Tap("Accept");
            device.WaitFor("PAGE Scan VerifyYou Code");
            // The scan page is settled before the code is sent, so the camera is ready to read it.
            device.Settle();
            device.Send($"scan {qrCode}");
            Assert.Contains($"{license.FirstName} {license.LastName}", device.WaitFor("Verified"));
            device.Tap("Dismiss");
            device.Tap("Home");

            device.Tap("(OpenTitleMenuCommand)");
            device.Tap("Add Dependent");
            device.Tap("Accept");
            device.Type("First Name", "AVA");
            device.Type("Date of Birth", "03/14/2015");
            device.Type("Zip Code", "70806");
            // With no last name typed, the button must show as disabled before the last field is
            // filled in.
            device.WaitFor("[button] Add Dependent (disabled)");
            device.Type("Last Name", "DOE");
            device.Tap("Add Dependent");
            // one dot a card under the title menu's icon; the second is the dependent's
            device.Send($"tap {Nth(device.WaitFor("9 [tap] (Frame)"), "[tap] (Frame)", 2)}");
            device.WaitFor("AVA DOE");
            // the dependent's card, scanned on another phone
            device.Tap("(ExpandQRCommand)");
            var dependentCode = Regex.Match(device.WaitFor("ExpandQrPopup"), @"\[image\] (\S+)").Groups[1].Value;
            // Disposing the verifier sends it "quit" and waits up to five seconds before killing
            // it.
            using (var verifier = VerifierTests.Verifier())
            {
                verifier.Send($"scan {dependentCode}");
                var result = verifier.WaitFor("Health Card Status");
                Assert.Contains("Verified", result);
                Assert.Contains("AVA DOE", result);
            }
            device.Tap("Dismiss");
            // The first frame is tapped to return to the holder's card, which shows "Primary".
            device.Send($"tap {Nth(device.WaitFor("AVA DOE"), "[tap] (Frame)", 1)}");
            device.WaitFor("Primary");

            device.Tap("•••");
            // the menu is headed by the card's name
            Assert.Contains($"[label] {license.FirstName} {license.LastName}", device.WaitFor("[button] Export"));
            device.Tap("Export");
            device.WaitFor("[label] Primary");
            // The account's self-owned credential in the store must have its JWS in the exported
            // file under the device's own data folder.
            var primary = Backend.Shared.Store.FindUser(email).Credentials.Select(KeptCredentials.ToDto).Single(c => c.Ownership == Ownership.Self);
            Assert.Contains(primary.Elements.GetElementValue("JWS"), File.ReadAllText(Path.Combine(device.DataFolder, "files", "covid-immunization.smart-health-card")));
            device.Tap("•••");
            device.Tap("Refresh");
            device.WaitFor("Your SMART Health Card was successfully refreshed");
            device.Tap("Close");
            device.Tap("Remove");
            device.Tap("Yes");
            // After removal the Dependent screen must hold exactly one frame and no "Primary".
            var left = device.WaitFor("Dependent");
            Assert.DoesNotContain("Primary", left);
            Assert.Single(Regex.Matches(left, @"\[tap\] \(Frame\)$", RegexOptions.Multiline));
        }

        [Fact]
        public void TheAssistanceFormAsksForAReasonThenSendsThePhoto()
        {
            // With no predicate, the fresh licence of the tests' own is always the one taken.
            var license = Backend.Shared.TakeLicense();
            var photo = Path.Combine(Backend.NewFolder("camera"), "vaccination-card.jpg");
            // The licence's front portrait is written as the camera's photo and passed to the host
            // with --photo.
            File.WriteAllBytes(photo, license.LicenseMedia.First(m => m.LicenseMediaType == "FrontPortrait").Data);
            using var device = new Device(Backend.Shared, null, "--photo", photo);
            device.Register();
            device.LinkLicense(license);
            device.Tap("Menu");
            device.Tap("Health Card Assistance");
            device.Tap("My Health Card");
            device.Tap("Yes");
            // Submitting without a reason must bring up the validation message before the form
            // goes on.
            device.Tap("Submit");
            device.WaitFor("You need to select a reason for escalation from the dropdown field.");
            device.Tap("Close");
            device.Type("Select Reason for Escalation", "Card Not Found");
            device.Tap("Take Photo");
            device.Tap("Accept");
            device.WaitFor("Retake Photo");
            device.Tap("Submit");
            device.WaitFor("Your information has been submitted");
        }

        [Fact]
        public void AConcealedCarryPermitIsLinkedViewedAndRemoved()
        {
            // a permit holder whose vehicle registrations no other test needs
            var license = Backend.Shared.TakeLicense(l => ConcealedCarryPermitSample.GetSample(l.DriversLicenseNumber) is { } permit && !l.GetCredentials().Any()
                && new ConcealedCarryPermitDto { PermitStatus = permit.PermitStatus }.IsProvisionable());
            // The account's e-mail is kept so the store can be checked once the permit is removed.
            using var device = new Device(Backend.Shared);
            var email = device.Register();
            device.LinkLicense(license);
            // from a settled Home, with the licence's own image
            device.Settle();
            device.Tap("btnConcealedCarryPermitCard");
            device.Tap("Add My Permit");
            var permitShown = device.WaitFor(ConcealedCarryPermitSample.GetSample(license.DriversLicenseNumber).PermitNumber);
            Assert.Contains(license.LastName, permitShown);
            // the page keeps back to itself; the up arrow leaves it
            device.Tap("(Navigate up)");
            // Home, appearing again, loads the credentials again (the permit with them)
            device.WaitFor("(loading:");
            // Settle keeps sending "show" until two screens in a row match and nothing is loading,
            // then returns that screen.
            Assert.Contains("PAGE (HomePage)", device.Settle());
            device.Tap("btnConcealedCarryPermitCard");
            device.Tap("Remove");
            device.WaitFor("DIALOG Remove Permit?");
            device.Tap("Remove");
            device.WaitFor("PAGE (HomePage)");
            // No credential of the account may remain unremoved, so the permit was the account's
            // only credential.
            Assert.DoesNotContain(Backend.Shared.Store.FindUser(email).Credentials, c => !c.Removed);
        }

        [Fact]
        public void AMedicaidCardIsLinkedViewedWithAHouseholdMemberAndRemoved()
        {
            var license = Backend.Shared.TakeLicense();
            using var device = new Device(Backend.Shared);
            var email = device.Register();
            device.LinkLicense(license);
            device.Settle();
            device.Tap("btnMedicaidCard");
            device.Tap("Add My Medicaid Health Plan Card");
            device.Tap("Use CCN");
            device.WaitFor("[label] Medicaid CCN");
            device.Type("Medicaid CCN", "1234567890123");
            // With only a CCN typed, Submit stays disabled, and the test goes on through the SSN
            // route.
            device.WaitFor("[button] Submit (disabled)");
            device.Tap("Use SSN");
            device.WaitFor("[label] Social Security Number");
            device.Type("Social Security Number", "123-45-6780");
            device.Tap("Submit");
            device.WaitFor("This Medicaid health plan card has been added to GarviRex!");
            device.Tap("Dismiss");
            var card = device.WaitFor("Medicaid CCN");
            Assert.DoesNotContain("Details currently unavailable", card);
            // the card's pictures the server drew, the front and then the back
            var front = Regex.Match(device.Settle(), @"\[image\] (\S+)").Groups[1].Value;
            device.Tap("Back");
            var back = Regex.Match(device.Settle(), @"\[image\] (\S+)").Groups[1].Value;
            // The front and back paths must differ, and each must decode with SkiaSharp into a
            // bitmap, which proves both are real images.
            Assert.NotEqual(front, back);
            Assert.All(new[] { front, back }, picture => Assert.NotNull(SKBitmap.Decode(picture)));

            device.Tap("(OpenMenuCommand)");
            // The member's last name is the licence holder's, typed so the household shares it.
            device.Tap("Add Household Member");
            device.Type("First Name", "AVA");
            device.Type("Last Name", license.LastName);
            device.Type("Date of Birth", "03/14/2015");
            device.Type("Social Security Number", "123-45-6789");
            device.Tap("Submit");
            device.WaitFor("HOUSEHOLD MEMBER | AVA");
            device.Tap("(OpenMenuCommand)");
            device.Tap("Medicaid Assistance");
            device.WaitFor("Medicaid Customer Service");
            device.Tap("Close");
            // Tapping "HEAD OF HOUSEHOLD" opens the holder's own card. Removing it below should
            // leave the member's card.
            device.Tap("HEAD OF HOUSEHOLD");
            device.Tap("Remove");
            device.WaitFor("DIALOG Remove Medicaid Health Plan Card");
            device.Tap("Remove");
            device.WaitFor("btnMedicaidCard");
            // Only the household member's card, owned as Dependent, may be left of the account's
            // Medicaid credentials.
            Assert.Equal(new[] { Ownership.Dependent }, KeptCredentials.AllOfType(Backend.Shared.Store.FindUser(email), CredentialType.LAMedicaidCard).Select(c => c.Ownership));
        }
    }
}
