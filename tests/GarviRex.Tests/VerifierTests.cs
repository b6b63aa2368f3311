/*
 * Checks each way the app reads a credential from the Scan tab: VerifyYou codes painted by another
 * account, PDF417 licence barcodes, SMART Health Cards signed with a throwaway P-256 key, and
 * remote-verify links started over the HTTP API. Pictures are drawn with SkiaSharp into PNG files
 * and handed to a Device with a "scan" command. Each test then waits for text in the device's
 * screen dump, its output or the server's printed lines. Further tests send credential deep links
 * and push commands, then check the page reached, the launcher output or the stored user state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using GarviRex.Common.Rendering.PDF417;
using GarviRex.Common.Rendering.QR.Segmented;
using GarviRex.Common.Unified.Features.Aamva;
using GarviRex.Common.Unified.Features.HealthCards;
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Common.Unified.Features.VerifyYouRemote;
using GarviRex.Common.Unified.TestData;
using GarviRex.Common.Unified.TestData.Licenses;
using GarviRex.Tests.Helpers;
using Newtonsoft.Json.Linq;
using SkiaSharp;
using Xunit;
using ZXing.QrCode.Internal;

namespace GarviRex.Tests
{
    // The Scan tab (VerifyYou codes, physical licences, SMART Health Cards, remote-verify
    // links, VerifyYou Pro), the garvirex://credential links and the push notifications.
    public class VerifierTests
    {
        /// <summary>A new account on the Scan tab (it has no licence, so Home has gone on to Add License).</summary>
        internal static Device Verifier()
        {
            // Every call registers a fresh account on the shared server, so scans from one test
            // never see another test's user.
            var verifier = new Device(Backend.Shared);
            verifier.Register();
            // Registration of an account without a licence ends on Add License, and the tab bar is
            // only tapped once that page is up.
            verifier.WaitFor("PAGE Add License");
            // the Scan tab ("Scan License Barcode" on Add License also shows "Scan"), whose camera the user allows
            verifier.Send("tap 3");
            verifier.Tap("Accept");
            // This hint means the camera view is live, so a "scan" sent by the caller is not lost.
            verifier.WaitFor("Scanning will happen automatically");
            return verifier;
        }


        /// <summary>
        /// Paints a white canvas of the given size, lets the caller draw on it, and saves it as a
        /// PNG in a folder from Backend.NewFolder, returning the path for a "scan" command.
        /// </summary>
        static string Picture(int width, int height, Action<SKCanvas> draw)
        {
            var file = Path.Combine(Backend.NewFolder("code"), "code.png");
            using var surface = SKSurface.Create(new SKImageInfo(width, height));
            surface.Canvas.Clear(SKColors.White);
            draw(surface.Canvas);
            using var png = surface.Snapshot().Encode(SKEncodedImageFormat.Png, 100);
            File.WriteAllBytes(file, png.ToArray());
            return file;
        }

        /// <summary>A QR code of the segments (008's segmented encoder, as health cards are shown).</summary>
        static string QrCode(params EncodeSegment[] segments)
        {
            // Each module becomes a 4×4 pixel square, so a matrix 37 modules wide gives a
            // 148-pixel picture.
            const int scale = 4;
            var matrix = SegmentedQRCodeHelper.GenerateQRCode(segments.ToList()).AsQrBitMatrix(0, 0, 4);
            return Picture(matrix.Width * scale, matrix.Height * scale, canvas =>
            {
                // Only dark modules are drawn; the white clear in Picture supplies the light ones.
                for (var y = 0; y < matrix.Height; y++)
                    for (var x = 0; x < matrix.Width; x++)
                        if (matrix[x, y])
                            canvas.DrawRect(x * scale, y * scale, scale, scale, new SKPaint { Color = SKColors.Black });
            });
        }

        /// <summary>
        /// Plain text goes in as a single byte-mode segment, as used for junk codes and link URLs.
        /// </summary>
        static string QrCode(string text) => QrCode(new EncodeSegment { Value = text, Mode = Mode.BYTE });

        /// <summary>The licence's PDF417, as on the back of the card.</summary>
        static string LicenseBarcode(TestLicenseBase license) => Picture(640, 400, canvas =>
        {
            // A 20-pixel offset and a 600-pixel target width leave a 20-pixel margin on each side
            // of the 640-pixel canvas.
            canvas.Translate(20, 20);
            // The AAMVA text built from the test licence is what the scanner decodes, as it would
            // from a real card.
            new RenderPdf417Code { TargetWidth = 600, Pdf417Contents = new AamvaBarcodeContract { LicenseInfo = license }.BuildAamvaString() }.OnPainting(canvas);
        });

        /// <summary>
        /// Binding to port 0 makes the OS pick a free loopback port, which is read back and then
        /// released for the HTTP listener.
        /// </summary>
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void AVerifyYouCodeShownByAnotherUserGivesTheChosenDataAndRandomTextIsInvalid()
        {
            var license = Backend.Shared.TakeLicense();
            using var holder = new Device(Backend.Shared);
            // Register returns the account's e-mail, which marks it purchased before the licence
            // is linked.
            Backend.Shared.MarkPurchased(holder.Register());
            holder.LinkLicense(license, purchased: true);
            holder.Tap("Share");
            // the help shows once the code is painted for the purchased licence, and the switches keep their numbers from then on
            var share = holder.WaitFor("To use Verify You");
            // the holder keeps the age and licence number and turns the name off
            holder.Send("tap " + Regex.Match(share, @"\] NAME\n.*\n\s*(\d+) \[switch\] on").Groups[1].Value);
            // Waiting for a switch shown off confirms the toggle and returns the dump holding the
            // repainted code image.
            var shown = holder.WaitFor("[switch] off");
            var code = Path.Combine(Backend.NewFolder("verifyyou"), "code.png");
            // The image path comes from the "[image]" entry of the dump, and the file is copied to
            // its own folder before the second device scans it.
            File.Copy(Regex.Match(shown, @"\[image\] (.*\.png)").Groups[1].Value, code);

            using var verifier = Verifier();
            verifier.Send("scan " + code);
            var result = verifier.WaitFor("VerifyYou™ Results");
            Assert.Contains("VALID License", result);
            Assert.Contains(license.DriversLicenseNumber, result);
            // The number present and the first name absent show the verifier got only the scopes
            // the switches left on.
            Assert.DoesNotContain(license.FirstName, result);
            verifier.Tap("Dismiss");
            // A readable QR code with arbitrary text must produce the invalid-code message, not a
            // crash or a silent skip.
            verifier.Send("scan " + QrCode("not a VerifyYou code"));
            verifier.WaitFor("This VerifyYou code is invalid.");
        }

        [Fact]
        public void APhysicalLicenceBarcodeIsVerifiedWithTheLicenceOnFile()
        {
            // scanned, not linked
            var license = TestLicenseHelper.TestLicenses.OfType<Offender>().Single();
            using var verifier = Verifier();
            verifier.Send("scan " + LicenseBarcode(license));
            var result = verifier.WaitFor("VerifyYou™ Results");
            Assert.Contains("VALID License", result);
            // The result shows the name as "Last, First".
            Assert.Contains($"{license.LastName}, {license.FirstName}", result);
        }

        [Fact]
        public async Task ASmartHealthCardIsVerifiedWithItsIssuersKeysAndAFlippedSignatureBitIsInvalid()
        {
            using var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
            var point = key.ExportParameters(false).Q;
            // The card's iss field points at this loopback origin, so the app fetches the issuer's
            // keys from the listener below.
            var issuer = $"http://127.0.0.1:{FreePort()}";
            using var jwks = new HttpListener();
            jwks.Prefixes.Add(issuer + "/.well-known/");
            jwks.Start();
            // The background loop answers every request under the prefix with the same key set,
            // whose single key has the kid named in the card's header.
            _ = Task.Run(async () =>
            {
                while (jwks.IsListening)
                {
                    var context = await jwks.GetContextAsync();
                    await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(
                        $"{{\"keys\":[{{\"kty\":\"EC\",\"kid\":\"test-key\",\"use\":\"sig\",\"alg\":\"ES256\",\"crv\":\"P-256\",\"x\":\"{HealthCardEncoder.EncodeUrlBase64(point.X)}\",\"y\":\"{HealthCardEncoder.EncodeUrlBase64(point.Y)}\"}}]}}"));
                    context.Response.Close();
                }
            });

            // Each dose is a completed Immunization entry that refers to the patient as
            // resource:0, and two of them are what the card should show as Vaccinated.
            string Dose(int number, string date) =>
                $"{{\"fullUrl\":\"resource:{number}\",\"resource\":{{\"resourceType\":\"Immunization\",\"status\":\"completed\",\"vaccineCode\":{{\"coding\":[{{\"system\":\"http://hl7.org/fhir/sid/cvx\",\"code\":\"208\"}}]}},\"patient\":{{\"reference\":\"resource:0\"}},\"occurrenceDateTime\":\"{date}\",\"performer\":[{{\"actor\":{{\"display\":\"Test Clinic\"}}}}],\"lotNumber\":\"EL{number}\"}}}}";
            // nbf is set to now, so the card is already valid when scanned.
            var payload = $"{{\"iss\":\"{issuer}\",\"nbf\":{DateTimeOffset.UtcNow.ToUnixTimeSeconds()},\"vc\":{{\"type\":[\"https://smarthealth.cards#health-card\"],\"credentialSubject\":{{\"fhirVersion\":\"4.0.1\",\"fhirBundle\":{{\"resourceType\":\"Bundle\",\"type\":\"collection\",\"entry\":["
                + "{\"fullUrl\":\"resource:0\",\"resource\":{\"resourceType\":\"Patient\",\"name\":[{\"family\":\"Tester\",\"given\":[\"Vera\"]}],\"birthDate\":\"1970-03-04\"}},"
                + Dose(1, "2021-01-05") + "," + Dose(2, "2021-01-26") + "]}}}}";
            var deflated = new MemoryStream();
            // The using block closes the DeflateStream before ToArray, flushing its last block;
            // reading earlier would give truncated data. DeflateStream writes raw deflate,
            // matching "zip":"DEF".
            using (var deflate = new DeflateStream(deflated, CompressionLevel.Optimal))
                deflate.Write(Encoding.UTF8.GetBytes(payload));
            // Header and payload are joined base64url parts, which is the compact JWS input that
            // gets signed.
            var signed = HealthCardEncoder.EncodeUrlBase64(Encoding.UTF8.GetBytes("{\"zip\":\"DEF\",\"alg\":\"ES256\",\"kid\":\"test-key\"}"))
                + "." + HealthCardEncoder.EncodeUrlBase64(deflated.ToArray());
            // .NET's ECDsa.SignData returns the fixed-length r‖s form, which is the signature
            // format ES256 uses in a JWS.
            var signature = key.SignData(Encoding.ASCII.GetBytes(signed), HashAlgorithmName.SHA256);
            // The card is a byte segment for the "shc:/" prefix followed by a numeric segment
            // holding the digit form of the whole token.
            string Card(byte[] signatureBytes) => QrCode(
                new EncodeSegment { Value = "shc:/", Mode = Mode.BYTE },
                new EncodeSegment { Value = HealthCardEncoder.TokenToNumeric(signed + "." + HealthCardEncoder.EncodeUrlBase64(signatureBytes)), Mode = Mode.NUMERIC });

            using var verifier = Verifier();
            verifier.Send("scan " + Card(signature));
            var result = verifier.WaitFor("Health Card Status");
            Assert.Contains("Verified", result);
            Assert.Contains("Vaccinated", result);
            verifier.Tap("Dismiss");
            // Flipping one bit inside the signature keeps the token well formed, so the scan must
            // fail on verification and report Invalid.
            signature[5] ^= 1;
            verifier.Send("scan " + Card(signature));
            Assert.Contains("Invalid", verifier.WaitFor("Health Card Status"));
        }

        [Fact]
        public async Task ARemoteVerifyLinkIsApprovedAndAnotherDenied()
        {
            // This client plays the party asking for verification and talks to the shared server's
            // API directly.
            using var requester = new HttpClient { BaseAddress = new Uri(Backend.Shared.Url) };
            async Task<string> Link()
            {
                // Each call starts a new session asking for the Name and LicenseNumber scopes and
                // reads back its token. The custom-scheme link holding that token is escaped into
                // the link parameter of an https URL, which is what the QR code carries.
                var started = await requester.PostAsJsonAsync("/api/v1/verify-you-remote/session?dataScopes=Name,LicenseNumber&source=Link", new StartVerifyYouRemoteSessionRequestContract { ByUser = "Acme Rentals" });
                var token = (await started.Content.ReadFromJsonAsync<StartVerifyYouRemoteSessionResultContract>()).Code;
                return "https://link.garvirex.com/?link=" + Uri.EscapeDataString("garvirex://verifyyouremotelink?token=" + token);
            }

            var license = Backend.Shared.TakeLicense();
            using var holder = new Device(Backend.Shared);
            holder.Register();
            holder.LinkLicense(license);
            // The holder opens the Scan tab the way Verifier does, but on an account with a
            // licence linked.
            holder.Send("tap 3");
            holder.Tap("Accept");
            holder.WaitFor("Scanning will happen automatically");
            var approved = await Link();
            holder.Send("scan " + QrCode(approved));
            holder.WaitFor("Acme Rentals asks to verify");
            holder.Tap("Approve");
            // the popup's title, its first line, over the server's message
            Assert.Contains("POPUP (Popup)\n  1 [label] Remote Verification Successful\n", holder.WaitFor("Remote Verification Successful"));
            // The token is recovered by unescaping the link and taking the text after "token=",
            // then the session's state is read from the server.
            var answer = await requester.GetFromJsonAsync<VerifyYouProRemoteSessionResponse>("/api/v1/verify-you-remote/session/" + Uri.UnescapeDataString(approved).Split("token=")[1]);
            Assert.True(answer.Approved);
            // An approved session carries the holder's licence number under LicenseNumber.
            Assert.Equal(license.DriversLicenseNumber, answer.DataAttributes["LicenseNumber"]);

            holder.Tap("Dismiss");
            var denied = await Link();
            holder.Send("scan " + QrCode(denied));
            holder.Tap("Deny");
            Assert.Contains("POPUP (Popup)\n  1 [label] Remote Verification Rejected\n", holder.WaitFor("Remote Verification Rejected"));
            answer = await requester.GetFromJsonAsync<VerifyYouProRemoteSessionResponse>("/api/v1/verify-you-remote/session/" + Uri.UnescapeDataString(denied).Split("token=")[1]);
            Assert.False(answer.Approved);
            // A denied session returns no data attributes at all.
            Assert.Empty(answer.DataAttributes);
        }

        /// <summary>
        /// A server of the test's own, stubs/ApiServer as a process, with its own settings: a setting
        /// that names a VerifyYou Pro company makes every user a Pro customer, whom Home no longer
        /// sends to Add License, so the shared server names none.
        /// </summary>
        sealed class OwnServer : IDisposable
        {
            readonly Process process;
            readonly StringBuilder output = new StringBuilder();

            public string Folder { get; } = Backend.NewFolder("own-server");

            public OwnServer(params string[] settings)
            {
                // Runs the ApiServer assembly through dotnet on port 0 with its data and
                // appsettings in the new folder. The caller's settings are appended as
                // command-line configuration overrides.
                var start = new ProcessStartInfo("dotnet") { WorkingDirectory = Folder, RedirectStandardOutput = true, UseShellExecute = false };
                foreach (var argument in new[] { typeof(ApiServer.Program).Assembly.Location, "--urls", "http://127.0.0.1:0", "--DataFolder", Folder, "--appsettings", Path.Combine(Folder, "appsettings.json") }.Concat(settings))
                    start.ArgumentList.Add(argument);
                process = Process.Start(start);
                // Each printed line is appended under the lock, and PulseAll wakes any Line call
                // waiting for new output.
                process.OutputDataReceived += (sender, line) =>
                {
                    lock (output)
                    {
                        output.AppendLine(line.Data);
                        Monitor.PulseAll(output);
                    }
                };
                process.BeginOutputReadLine();
                // The constructor doesn't return until the server has printed a line holding
                // "Wrote ".
                Line("Wrote ");
            }

            /// <summary>The first line the server printed that holds the text, waiting for one.</summary>
            public string Line(string text)
            {
                // Monitor.Wait releases the lock so the output handler can append lines. Its 500
                // ms timeout rechecks the 60-second deadline even when the server stays silent.
                var until = DateTime.UtcNow.AddSeconds(60);
                lock (output)
                {
                    while (true)
                    {
                        // The whole output is searched each time, so a line printed before the
                        // call also matches, and with repeated text the earliest line wins.
                        var line = output.ToString().Split('\n').FirstOrDefault(l => l.Contains(text));
                        if (line != null)
                            return line.Trim();
                        if (DateTime.UtcNow > until)
                            throw new TimeoutException($"Waited for the server to print \"{text}\"; it printed:\n{output}");
                        Monitor.Wait(output, 500);
                    }
                }
            }

            public void Dispose()
            {
                // Kill(true) ends the whole process tree, not just the dotnet host.
                process.Kill(true);
                process.Dispose();
            }
        }

        [Fact]
        public void VerifyYouProScansReachTheServerWithTheCompanyAndTheLocation()
        {
            // These settings make company id 7, with its name, the first entry of the VerifyYou
            // Pro company list.
            using var server = new OwnServer("--AppConfig:VerifyYouProCompanies:0:Id", "7", "--AppConfig:VerifyYouProCompanies:0:Name", "Acme Bar");
            using var scanner = new Device(server.Folder, null, "--location", "30.45,-91.19");
            // Activation codes come from the e-mail lines the server prints, and the last
            // space-separated word is the code.
            scanner.CodeFor = (purpose, email) => server.Line($"E-MAIL to {email}: Your activation code ({purpose})").Split(' ').Last();
            var email = scanner.Register();
            scanner.Send("tap 3");
            scanner.Tap("Accept");
            scanner.Type("Personal Use", "Acme Bar");
            // a company's scans need the location, which the user allows after its disclosure
            scanner.WaitFor("DIALOG Location Access");
            scanner.Tap("Accept");
            scanner.WaitFor("Currently Scanning For: Acme Bar");

            var license = TestLicenseHelper.TestLicenses.OfType<Offender>().Single();
            scanner.Send("scan " + LicenseBarcode(license));
            Assert.Contains("VALID License", scanner.WaitFor("VerifyYou™ Results"));
            // The server's line for the physical scan must carry the company id and the device's
            // location.
            Assert.Contains("for company 7 at 30.45,-91.19", server.Line($"Physical licence {license.DriversLicenseNumber} scanned by {email}"));
            scanner.Tap("Dismiss");
            scanner.Send("scan " + QrCode("not a VerifyYou code"));
            scanner.WaitFor("This VerifyYou code is invalid.");
            // A code the app rejects is still reported to the server with the company and the
            // location.
            Assert.Contains("for company 7 at 30.45,-91.19", server.Line($"VerifyYou Pro code scanned by {email}"));
        }

        [Fact]
        public void EachCredentialLinkOpensItsPageAfterThePin()
        {
            using var device = new Device(Backend.Shared);
            device.Register();
            device.LinkLicense(Backend.Shared.TakeLicense());
            // Each link name is paired with text from the page title it must open.
            foreach (var (link, page) in new[]
            {
                ("renew", "PAGE (AddRenewalPage)"),
                ("health-card", "(HealthCardListPage)"),
                ("verify-you-pro", "PAGE Scan VerifyYou Code (ScanVerifyYouPage)"),
                ("display-remote-verify-you", "PAGE Remote Verify (DisplayVerifyYouCodePage)"),
                ("remote-verify-you-link", "PAGE Remote Verify (DisplayVerifyYouCodePage)"),
                ("wildlife", "PAGE RALDEVIA Licenses (WildLifePage)")
            })
            {
                // tapped in another app
                device.Send("link garvirex://credential/" + link);
                // The PIN is asked for again on every link.
                device.EnterPin("Enter your PIN");
                device.WaitFor(page);
                // the scanner's camera is allowed
                if (link == "verify-you-pro")
                    device.Tap("Accept");
                // Going back and settling lets the app come to rest before the next link arrives.
                device.Send("back");
                device.Settle();
            }
        }

        [Fact]
        public void APushedExternalUrlIsOfferedThenOpenedAndATappedOneOpensAtOnce()
        {
            using var device = new Device(Backend.Shared);
            device.Register();
            // A push without "open" arrives while the app runs and shows the notice with Read
            // More; "push open" stands for a tapped notification and opens the URL at once.
            device.Send("push externalUrl=https://garvirex.example/notice title=Office closures body=Offices close on Friday.");
            device.WaitFor("Offices close on Friday.");
            device.Tap("Read More");
            device.WaitForOutput("[device] Launcher.OpenAsync https://garvirex.example/notice");
            device.Send("push open externalUrl=https://garvirex.example/other title=Other body=Other news.");
            device.WaitForOutput("[device] Launcher.OpenAsync https://garvirex.example/other");
        }

        [Fact]
        public void PushedLicenceChangesReachHome()
        {
            var license = Backend.Shared.TakeLicense();
            using var device = new Device(Backend.Shared);
            var email = device.Register();
            device.LinkLicense(license);
            device.Settle();
            // The purchase is marked after linking, so only the refreshLicense push can make Home
            // show the change.
            Backend.Shared.MarkPurchased(email);
            device.Send("push refreshLicense=1");
            device.WaitFor("Tap to View");

            // unlinked on another device
            lock (Backend.Shared.Store.Lock)
                Backend.Shared.Store.FindUser(email).DriverLicenseNumber = null;
            device.Send("push licenseUnlinked=1");
            device.WaitFor("Your license has been unlinked on another device.");
            device.Tap("Dismiss");
            // With no licence left, dismissing the notice takes Home back to Add License.
            device.WaitFor("PAGE Add License (AddLicensePage)");
        }

        [Fact]
        public void APushedLegalPopupFlagIsKeptInTheUsersState()
        {
            using var device = new Device(Backend.Shared);
            device.Register();
            device.Send("push updateLegalPopup=true");
            device.Settle();
            // CurrentUserState is stored as a JSON string inside the secure-storage file, so it is
            // parsed a second time.
            var stored = JObject.Parse(File.ReadAllText(Path.Combine(device.DataFolder, "securestorage.json")));
            Assert.True((bool)JObject.Parse((string)stored["CurrentUserState"])["HasShownLegalPopup"]);
        }
    }
}
