using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using ApiServer;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.TestData;
using GarviRex.Tests.Helpers;
using SkiaSharp;
using Xunit;

namespace GarviRex.Tests
{
    // The mDL through the start: set up, present to a reader (a second host) by QR and by
    // NFC, share history, developer settings, trusted readers.
    public class MdlJobTests
    {
        // Only one sample licence is a REAL ID and a licence links to one account, so the holder's
        // phone is set up once through the onboarding and each test starts a copy of it.
        static readonly Lazy<(TestLicenseBase License, string Email, string DataFolder)> holder = new(SetUpHolder);

        static (TestLicenseBase, string, string) SetUpHolder()
        {
            var license = Backend.Shared.TakeLicense(l => l.IsRealID);
            // The FaceTec stand-in answers each scan with this file: first another face, then the
            // licence's portrait.
            var face = Path.Combine(Backend.NewFolder("face"), "face.png");
            using (var blank = new SKBitmap(150, 188))
            {
                blank.Erase(SKColors.White);
                File.WriteAllBytes(face, blank.Encode(SKEncodedImageFormat.Png, 100).ToArray());
            }
            // The user first denies the camera, and the app sends them to the settings; on a restart the
            // user allows the camera and the location step's Bluetooth permission (so the Bluetooth step,
            // which asks for the same, is skipped).
            string email, data;
            using (var denying = new Device(Backend.Shared, null, "--deny-permissions"))
            {
                email = denying.Register();
                denying.LinkLicense(license);
                denying.Tap("(Frame MdlCommand)");
                denying.Tap("Next");
                denying.Tap("Accept");
                denying.WaitFor("you'll need to enable this permission through your device settings");
                denying.Send($"scan {face}");
                denying.WaitForOutput("the camera reads nothing: the Camera permission is not granted");
                data = denying.DataFolder;
            }
            using var phone = new Device(Backend.Shared, data, "--face", face);
            phone.EnterPin("Enter your PIN");
            phone.WaitFor("Purchase License");
            phone.Tap("(Frame MdlCommand)");
            phone.Tap("Next");
            phone.WaitFor("Camera Permission");
            phone.Tap("Accept");
            phone.WaitFor("Location Permission");
            phone.Tap("Accept");
            phone.Tap("Begin");
            phone.WaitFor("There was an issue with your facial scan");
            phone.Tap("Dismiss");
            File.WriteAllBytes(face, license.LicenseMedia.First(m => m.LicenseMediaType == "FrontPortrait").Data);
            phone.Tap("Begin");
            phone.WaitFor("(ShareCommand)");
            return (license, email, phone.DataFolder);
        }

        /// <summary>
        /// A copy of the set-up holder's phone, unlocked and on the mDL share page. The page sets up
        /// sharing as it appears (Share before then starts nothing), so a test starts the reader's
        /// phone after it.
        /// </summary>
        static Device Holder(params string[] arguments)
        {
            var copy = Backend.NewFolder("holder");
            foreach (var file in Directory.GetFiles(holder.Value.DataFolder, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(copy, Path.GetRelativePath(holder.Value.DataFolder, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            var phone = new Device(Backend.Shared, copy, arguments);
            phone.EnterPin("Enter your PIN");
            phone.WaitFor("Purchase License");
            phone.Tap("(Frame MdlCommand)");
            phone.WaitFor("(ShareCommand)");
            return phone;
        }

        /// <summary>A new user's phone on the Scan tab, which reads QR codes and holds the NFC field open.</summary>
        static Device Reader(int nfcPort)
        {
            var reader = new Device(Backend.Shared, null, "--nfc-port", nfcPort.ToString());
            reader.Register();
            // A new user without a licence is asked for one first (on the Home tab, whose Add
            // License page has a "Scan License Barcode" button): the reader taps the Scan tab.
            reader.Send("tap " + Regex.Match(reader.WaitFor("PAGE Add License"), @"(\d+)\. Scan ").Groups[1].Value);
            reader.Tap("Accept");
            reader.WaitFor("Scanning will happen automatically");
            return reader;
        }

        /// <summary>Ports no one listens on: each pair of hosts meets over NFC on one of its own.</summary>
        static int[] FreePorts(int count)
        {
            var listeners = Enumerable.Range(0, count).Select(_ => new TcpListener(IPAddress.Loopback, 0)).ToList();
            listeners.ForEach(listener => listener.Start());
            var ports = listeners.Select(listener => ((IPEndPoint)listener.LocalEndpoint).Port).ToArray();
            listeners.ForEach(listener => listener.Stop());
            return ports;
        }

        static IssuedCredential IssuedMdl() =>
            Backend.Shared.Store.FindUser(holder.Value.Email).Credentials.Single(c => c.Type == (int)CredentialType.LAmDL);

        [Fact]
        public void SetUpTheMdlAfterAFaceMatchThatRefusedAnotherFace()
        {
            // The set-up (SetUpHolder) is kept: the restarted phone's mDL tile opens the share page.
            using var phone = Holder();
            Assert.True(Backend.Shared.Store.FindUser(holder.Value.Email).FacialMatchPassed);
            Assert.Equal(holder.Value.License.DriversLicenseNumber, IssuedMdl().Number);
        }

        [Fact]
        public void ANonRealIdLicenseGetsRealIdRequired()
        {
            using var phone = new Device(Backend.Shared);
            phone.Register();
            phone.LinkLicense(Backend.Shared.TakeLicense(l => !l.IsRealID && l.PersonalStatus == PersonalStatuses.Valid));
            phone.Tap("(Frame MdlCommand)");
            phone.Tap("Next");
            Assert.Contains("Real ID Required", phone.WaitFor("What is Real ID?"));
            phone.Tap("Close");
            phone.WaitFor("(Frame MdlCommand)");
        }

        [Fact]
        public void PresentByQrToAReaderThatScansIt()
        {
            var ports = FreePorts(2);
            using var phone = Holder("--nfc-port", ports[0].ToString());
            // with diagnostic logging on, the share is kept as a log entry
            phone.Tap("Menu");
            phone.Tap("Diagnostic Logging");
            phone.Tap("off");
            phone.WaitFor("[switch] on");
            phone.Send("back");
            phone.Tap("Home");
            phone.WaitFor("(ShareCommand)");
            using var reader = Reader(ports[1]);
            phone.Tap("(ShareCommand)");
            reader.Send("scan " + Regex.Match(phone.WaitFor("screen/image"), @"\[image\] (\S+)").Groups[1].Value);
            phone.Tap("Approve");
            var result = reader.WaitFor("mDL Scan Result");
            Assert.Contains($"First Name:  / {holder.Value.License.FirstName}", result);
            Assert.Contains("mDL issued by: / CN=Sample Licensing Authority", result);
            phone.Tap("(CloseCommand)");
            phone.Tap("Menu");
            phone.Tap("Diagnostic Logging");
            Assert.Contains("LAmDL Share", phone.WaitFor("You shared your credential with someone else"));
        }

        [Fact]
        public void PresentByNfcWithoutTheDateOfBirthTheHolderSwitchedOff()
        {
            var port = FreePorts(1)[0];
            using var phone = Holder("--nfc-port", port.ToString());
            using var reader = Reader(port);
            phone.Tap("(ShareCommand)");
            // The date of birth's row and the coarse age's row both stand for birth_date.
            var request = phone.WaitFor("Requested Information");
            phone.Send("tap " + Regex.Match(request, @"\] DOB \|.*\n\s*(\d+) +\[switch\] on").Groups[1].Value);
            phone.Tap("Approve");
            var result = reader.WaitFor("mDL Scan Result");
            Assert.Contains($"Last Name:  / {holder.Value.License.LastName}", result);
            Assert.DoesNotContain("DOB", result);
            Assert.DoesNotContain("Over ", result);
        }

        [Fact]
        public void DenyingTellsTheHolderNothingWasSentAndTheReaderThatItWasDeclined()
        {
            var port = FreePorts(1)[0];
            using var phone = Holder("--nfc-port", port.ToString());
            using var reader = Reader(port);
            phone.Tap("(ShareCommand)");
            phone.Tap("Deny");
            phone.WaitFor("Your information has not been been sent");
            reader.WaitFor("Read Cancelled");
        }

        [Fact]
        public void ShareHistoryListsThePresentationsDeletesOneAndClears()
        {
            var port = FreePorts(1)[0];
            using var phone = Holder("--nfc-port", port.ToString());
            using var reader = Reader(port);
            for (var share = 0; share < 2; share++)
            {
                phone.Tap("(ShareCommand)");
                phone.Tap("Approve");
                reader.Tap("Dismiss");
                // The reader has closed the session, and the page is no more sharing (Delete shows).
                phone.WaitFor("(DeleteCommand)");
                phone.Tap("Done");
                phone.Tap("(Frame MdlCommand)");
            }
            phone.Tap("(HistoryCommand)");
            phone.Tap("mDL Share |");
            phone.Tap("(DeleteCommand)");
            phone.WaitFor("DIALOG Delete Share Log?");
            phone.Tap("Delete");
            phone.WaitFor("PAGE (MdlShareHistoryPage)");
            Assert.Single(Regex.Matches(phone.Settle(), @"\[item\] mDL Share \|"));
            phone.Tap("(ClearCommand)");
            phone.WaitFor("DIALOG Clear Logs");
            phone.Tap("Clear");
            phone.Tap("←");
            phone.Tap("(HistoryCommand)");
            phone.WaitFor("No shares recorded");
        }

        [Fact]
        public void DeveloperSettingsWithAnotherCurveDownloadTheMdlAgain()
        {
            using var phone = Holder();
            var issued = IssuedMdl().IssuedUtc;
            phone.Tap("(SettingsCommand)");
            phone.Type("Pick device key curve", "secp384r1");
            phone.Tap("Apply Settings");
            phone.Tap("Confirm");
            phone.WaitFor("Your mDL has been updated");
            Assert.NotEqual(issued, IssuedMdl().IssuedUtc);
        }

        [Fact]
        public void TrustedReadersListTheConfiguredReadersWhoseTrustIsGivenAndRemoved()
        {
            using var phone = new Device(Backend.Shared);
            phone.Register();
            phone.Tap("Menu");
            // The reader authority of the server's configuration is trusted, then no more.
            foreach (var shown in new[] { "off", "on" })
            {
                phone.Tap("mDL Trusted Readers");
                Assert.Contains($"[switch] {shown}", phone.WaitFor("CN=Sample Reader Authority"));
                phone.Tap(shown);
                phone.Tap("Save Changes");
            }
            phone.Tap("mDL Trusted Readers");
            Assert.Contains("[switch] off", phone.WaitFor("CN=Sample Reader Authority"));
        }
    }
}
