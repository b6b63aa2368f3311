/*
 * Starts devices against the shared back end to check first launch, restart with a stored user,
 * registration, login on a second device and typed licence linking. The last test puts a local
 * HttpListener proxy between an authenticated HttpClient and the server. The proxy forwards each
 * request with its signing headers, copies the signature headers back and, once a shared flag is
 * set, flips one bit in the response body.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using GarviRex.Forms.Network;
using Newtonsoft.Json.Linq;
using GarviRex.Common.Unified.TestData;
using GarviRex.Tests.Helpers;
using Xunit;

namespace GarviRex.Tests
{
    // The start (stubs/AndroidHost as MainActivity) against the back end (stubs/ApiServer).
    public class StartTests
    {
        [Fact]
        public void NewInstallShowsWelcomeAndAStoredUserGetsThePin()
        {
            string data;
            using (var device = new Device(Backend.Shared))
            {
                device.WaitFor("PAGE Welcome");
                device.Register();
                data = device.DataFolder;
            }
            // The first device was disposed when its block ended; the new one reads the same
            // folder and must ask for the PIN, not show Welcome.
            using var restarted = new Device(Backend.Shared, data);
            restarted.WaitFor("Enter your PIN");
        }

        [Fact]
        public void StartWithoutServerOrSettingsInTheWorkingFolderShowsWelcome()
        {
            // Runs from a new empty folder rather than the shared back end's folder, with no data
            // folder given.
            using var device = new Device(Backend.NewFolder("bare"), null);
            device.WaitFor("PAGE Welcome");
            Assert.DoesNotContain("unhandled exception", device.Errors);
        }

        [Fact]
        public void RegisterRefusesAWrongCodeThenTakesTheEmailedOne()
        {
            using var device = new Device(Backend.Shared);
            // A new GUID per run keeps the address unused by any earlier account.
            var email = $"wrong-code-{System.Guid.NewGuid():N}@example.com";
            device.Tap("Create Account");
            device.Tap("Accept Terms and Conditions");
            device.Type("Enter Email", email);
            device.Type("Enter Password", "Passw0rd!");
            device.Type("Retype Password", "Passw0rd!");
            device.Tap("Create an Account");
            device.WaitFor("Activation Code Sent");
            var code = Backend.Shared.CodeFor("register", email);
            // The first code is made wrong: 000000, or 000001 when the emailed code is 000000.
            device.Type("Activation Code", code == "000000" ? "000001" : "000000");
            device.Tap("Submit Code");
            device.WaitFor("DIALOG Invalid Code");
            device.Tap("Close");
            device.Type("Activation Code", code);
            device.Tap("Submit Code");
            device.EnterPin("Create a 4 digit PIN");
            device.EnterPin("Confirm PIN");
            device.WaitFor("Enable License Expiration Reminders");
            Assert.NotNull(Backend.Shared.Store.FindUser(email));
        }

        [Fact]
        public void LogInOnASecondDeviceWithTheNewDeviceCode()
        {
            string email;
            using (var first = new Device(Backend.Shared))
                email = first.Register();

            using var second = new Device(Backend.Shared);
            second.Tap("Login");
            second.Type("Email", email);
            // A wrong password must be refused with a dismissable dialog before the right one is
            // tried.
            second.Type("Password", "Wr0ngPassword!");
            second.Tap("Login");
            second.WaitFor("The email address or password is incorrect.");
            second.Tap("Dismiss");
            second.Type("Password", "Passw0rd!");
            second.Tap("Login");
            second.WaitFor("Activation Code");
            // A login on a new device needs the code the server issued for this email's login.
            second.Type("Activation Code", Backend.Shared.CodeFor("login", email));
            second.Tap("Submit Code");
            second.EnterPin("Create a 4 digit PIN");
            second.EnterPin("Confirm PIN");
            second.WaitFor("tabs:");
        }

        [Fact]
        public void LinkATypedSampleLicense()
        {
            var license = Backend.Shared.TakeLicense();
            using var device = new Device(Backend.Shared);
            device.Register();
            device.LinkLicense(license);
        }

        [Fact]
        public async Task AResponseWhoseBytesWereChangedOnTheWayIsRefused()
        {
            // The server's public key is read from its appsettings.json so the client can check
            // response signatures.
            var settings = JObject.Parse(File.ReadAllText(Path.Combine(Backend.Shared.Folder, "appsettings.json")));
            var server = new HttpClient();
            // Shared between the test and the proxy task; set only after the first request has
            // passed through.
            var changeBytes = false;
            using var proxy = new HttpListener();
            var port = FreePort();
            proxy.Prefixes.Add($"http://127.0.0.1:{port}/");
            proxy.Start();
            _ = Task.Run(async () =>
            {
                while (proxy.IsListening)
                {
                    var context = await proxy.GetContextAsync();
                    // Each request is forwarded to the real server at the same path and query,
                    // carrying only these signing headers.
                    var forwarded = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), Backend.Shared.Url + context.Request.RawUrl);
                    foreach (var header in new[] { "PacketVersion", "PublicKeyId", "RequestToken", "Signature" })
                        forwarded.Headers.Add(header, context.Request.Headers[header]);
                    var answer = await server.SendAsync(forwarded);
                    var body = await answer.Content.ReadAsByteArrayAsync();
                    if (changeBytes)
                        body[body.Length / 2] ^= 1;
                    context.Response.StatusCode = (int)answer.StatusCode;
                    // The Signature and requestToken headers are copied back unchanged, so after a
                    // flip the body no longer matches its signature.
                    foreach (var header in new[] { "Signature", "requestToken" })
                        context.Response.Headers[header] = answer.Headers.GetValues(header).First();
                    await context.Response.OutputStream.WriteAsync(body);
                    context.Response.Close();
                }
            });
            // The handler gets no token and the server's public key; both requests go through the
            // proxy.
            var client = new HttpClient(new AuthenticatedHttpClientHandler(() => null, (string)settings["DefaultPublicKey"]))
            {
                BaseAddress = new Uri($"http://127.0.0.1:{port}/")
            };

            Assert.True((await client.GetAsync("api/v1/config/latest")).IsSuccessStatusCode);
            changeBytes = true;
            // Any exception type passes, but its message must be exactly the handler's tampering
            // message.
            var refused = await Assert.ThrowsAnyAsync<Exception>(() => client.GetAsync("api/v1/config/latest"));
            Assert.Equal("response was tampered with", refused.Message);
        }

        /// <summary>
        /// Binding port 0 lets the system pick a free loopback port; the listener is stopped so the
        /// proxy can take it.
        /// </summary>
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
