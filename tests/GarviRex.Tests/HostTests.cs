/*
 * Starts a device, registers it and links a licence, then starts a second device on the same data
 * folder to check the stored account survives the restart. A second test pushes a logout command
 * and waits for the Welcome page.
 */
using GarviRex.Tests.Helpers;
using Xunit;

namespace GarviRex.Tests
{
    // The phone's parts that stubs/AndroidHost plays: storage of its own across restarts, push notifications.
    public class HostTests
    {
        [Fact]
        public void ARestartOnTheSameDataFolderKeepsTheUserAndShowsHomeWithoutAnError()
        {
            var license = Backend.Shared.TakeLicense();
            string data;
            using (var device = new Device(Backend.Shared))
            {
                device.Register();
                device.LinkLicense(license);
                data = device.DataFolder;
            }
            // The first device is disposed when its block ends, before this one opens the same
            // folder.
            using var restarted = new Device(Backend.Shared, data);
            restarted.EnterPin("Enter your PIN");
            restarted.WaitFor("Purchase License");
            restarted.Settle();
            Assert.Equal("", restarted.Errors);
        }

        [Fact]
        public void APushedLogoutReachesTheWelcomePage()
        {
            using var device = new Device(Backend.Shared);
            device.Register();
            device.Send("push logout=1");
            device.WaitFor("PAGE Welcome");
        }
    }
}
