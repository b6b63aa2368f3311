/*
 * Runs account flows end to end: each test starts one or more Device hosts against the single
 * Backend.Shared server, registers a fresh account so tests do not collide, drives the app by
 * tapping and typing on the printed screens, and checks both the screen text and the server's
 * Store (users, sessions, mailbox, codes). Codes and mails are read straight from the server in
 * place of the e-mail a user would read. Each wait looks only at output after the last command
 * sent, so a step must wait for its screen before the next one reads it.
 */
using System.Text.RegularExpressions;
using System.Threading;
using ApiServer;
using GarviRex.Tests.Helpers;
using Xunit;

namespace GarviRex.Tests
{
    // The account jobs (3-12) from the start against the back end.
    public class AccountTests
    {
        /// <summary>From the Login page, logs in on a device new to the account with the e-mailed code, up to the Dashboard.</summary>
        static void LogIn(Device device, string email, string password = "Passw0rd!")
        {
            // Called on the Login page; Type finds each entry by the text it shows, here its
            // placeholder.
            device.Type("Email", email);
            device.Type("Password", password);
            device.Tap("Login");
            // The code must be read only after this screen shows: the server makes the login code
            // on the Login tap, and CodeFor gives null while no such code exists.
            device.WaitFor("Activation Code");
            device.Type("Activation Code", Backend.Shared.CodeFor("login", email));
            device.Tap("Submit Code");
            SetPin(device);
        }

        /// <summary>Sets the PIN after a log-in and declines the reminders, up to the Dashboard.</summary>
        static void SetPin(Device device)
        {
            device.EnterPin("Create a 4 digit PIN");
            device.EnterPin("Confirm PIN");
            device.WaitFor("Enable License Expiration Reminders");
            device.Tap("No");
            // The tab bar line marks the Dashboard; Tap also searches this line for tab names such
            // as Menu.
            device.WaitFor("tabs:");
        }

        [Fact]
        public void ForgotPasswordMailsATemporaryPasswordThatLogsIn()
        {
            string email;
            using (var first = new Device(Backend.Shared))
                email = first.Register();

            using var device = new Device(Backend.Shared);
            device.Tap("Login");
            device.Tap("Forgot password?");
            device.Type("Enter Your Email", email);
            device.Tap("Send Reset Password Link");
            device.WaitFor("You'll receive an email");
            device.Tap("Dismiss");
            device.WaitFor("Forgot password?");
            // The temporary password is the first run of non-space characters after "temporary
            // password " in the mail sent to the address.
            LogIn(device, email, Regex.Match(Store.Mailbox[email], "temporary password (\\S+)").Groups[1].Value);
        }

        [Fact]
        public void ForgotEmailRefusesAWrongAuditNumberThenMailsTheAccount()
        {
            // A licence no other test links, since a licence can be linked to one account only.
            var license = Backend.Shared.TakeLicense();
            string email;
            using (var first = new Device(Backend.Shared))
            {
                email = first.Register();
                first.LinkLicense(license);
            }

            using var device = new Device(Backend.Shared);
            device.Tap("Login");
            device.Tap("Forgot email?");
            device.Type("(First Name)", license.FirstName);
            device.Type("(Last Name)", license.LastName);
            device.Type("(123456789)", license.DriversLicenseNumber);
            // A wrong audit number; the test relies on 0000 not being the licence's.
            device.Type("(1234)", "0000");
            device.Tap("Send Email");
            device.WaitFor("We could not find an account linked to this license.");
            device.Tap("Dismiss");
            // The audit field is found by the 0000 it now shows, since its (1234) placeholder is
            // gone.
            device.Type("0000", license.AuditNumber);
            device.Tap("Send Email");
            device.WaitFor($"Account found with the email address: {email}.");
            Assert.Contains("which e-mail address", Store.Mailbox[email]);
        }

        [Fact]
        public void ThePinUnlocksAfterTheBackgroundAndForgotPinLogsOut()
        {
            using var device = new Device(Backend.Shared);
            device.Register();
            // Going to the background and back brings up the PIN lock.
            device.Send("bg");
            device.Send("fg");
            // A wrong PIN first; EnterPin waits for the pad with four empty circles before
            // tapping.
            device.EnterPin("Enter your PIN", "9999");
            // the back button does not get past the PIN
            device.Send("back");
            // Settle resends show until two prints match, so this reads the page once the back
            // press has been handled.
            Assert.Contains("PAGE Pin Entry", device.Settle());
            device.EnterPin("Enter your PIN");
            device.WaitFor("tabs:");
            device.Send("bg");
            device.Send("fg");
            device.Tap("Forgot your PIN?");
            device.WaitFor("Forgot PIN?");
            device.Tap("Logout");
            device.WaitFor("PAGE Welcome");
        }

        [Fact]
        public void LogOutEndsThisDeviceAndLogOutOfAllDevicesTheOthers()
        {
            using var first = new Device(Backend.Shared);
            var email = first.Register();
            using var second = new Device(Backend.Shared);
            second.Tap("Login");
            // The second device is new to the account, so LogIn needs the e-mailed code.
            LogIn(second, email);

            first.Tap("Menu");
            first.Tap("Logout");
            first.WaitFor("Logout?");
            // This Logout is the confirm button of the Logout? dialog.
            first.Tap("Logout");
            first.WaitFor("PAGE Welcome");
            // Exactly one session is left for the account, the second device's, so the logout
            // ended only this device's.
            Assert.Single(Backend.Shared.Store.Sessions, session => session.Email == email);

            // a device the account knows logs in again without a code
            first.Tap("Login");
            first.Type("Email", email);
            first.Type("Password", "Passw0rd!");
            first.Tap("Login");
            // No Activation Code step here, unlike LogIn: the PIN pad comes right after the
            // password.
            SetPin(first);
            first.Tap("Menu");
            first.Tap("Logout");
            first.WaitFor("Logout?");
            first.Tap("Logout All Devices");
            first.WaitFor("PAGE Welcome");

            // A simulated push to the second device; it is expected to find its session ended by
            // the logout of all devices.
            second.Send("push refreshLicense=1");
            second.WaitFor("Your login has expired");
        }

        [Fact]
        public void ADeletedAccountCanNotLogInAfter()
        {
            using var device = new Device(Backend.Shared);
            var email = device.Register();
            device.Tap("Menu");
            device.Tap("Delete Account");
            device.Type("Type DELETE to confirm", "DELETE");
            // Waits until the entry shows DELETE, so the tap below follows the app taking the
            // text.
            device.WaitFor("[entry] DELETE");
            device.Tap("Delete Account");
            device.WaitFor("PAGE Welcome");
            device.Tap("Login");
            device.Type("Email", email);
            device.Type("Password", "Passw0rd!");
            device.Tap("Login");
            device.WaitFor("The email address or password is incorrect.");
            // The screen gives the same message as a wrong password; this check shows the account
            // is gone from the store.
            Assert.Null(Backend.Shared.Store.FindUser(email));
        }

        [Fact]
        public void ChangeEmailTakesTheCodeSentToTheNewAddress()
        {
            using var device = new Device(Backend.Shared);
            var email = device.Register();
            var newEmail = "new-" + email;
            device.Tap("Menu");
            device.Tap("Change Email");
            device.Type("citizen@agency.example", newEmail);
            device.Type("Enter Password", "Passw0rd!");
            device.Tap("Change Email");
            device.WaitFor("Verify New Email");
            // The code is looked up under the old address, which the account keeps until the
            // change.
            device.Type("Activation Code", Backend.Shared.CodeFor("change-email", email));
            device.Tap("Submit Code");
            device.WaitFor("Your email address has been successfully changed.");
            Assert.NotNull(Backend.Shared.Store.FindUser(newEmail));
        }

        [Fact]
        public void ChangePasswordRefusesAWrongOldPasswordThenTakesTheNewOne()
        {
            using var device = new Device(Backend.Shared);
            var email = device.Register();
            device.Tap("Menu");
            device.Tap("Change Password");
            device.Type("Current Password", "Wr0ngPassword!");
            device.Type("(New Password)", "N3wPassword!");
            device.Type("Confirm New Password", "N3wPassword!");
            device.Tap("Change Password");
            device.WaitFor("The current password is incorrect.");
            device.Tap("Dismiss");
            // Only the current password is retyped; the test relies on the new-password entries
            // keeping what was typed before the refusal.
            device.Type("Old Password", "Passw0rd!");
            device.Tap("Change Password");
            device.WaitFor("Your password has been successfully changed.");
            var user = Backend.Shared.Store.FindUser(email);
            // Checked against the salt and hash stored on the server, not through the app.
            Assert.True(Store.CheckPassword("N3wPassword!", user.PasswordSalt, user.PasswordHash));
        }

        [Fact]
        public void TheRemindersChoiceReachesTheServerAndIsAskedOnce()
        {
            using var device = new Device(Backend.Shared);
            // These pairs answer Yes to the reminders popup instead of Register's default No.
            var email = device.Register("Enable License Expiration Reminders", "Yes");
            device.Send("bg");
            device.Send("fg");
            device.EnterPin("Enter your PIN");
            device.WaitFor("tabs:");
            // After the unlock the popup must not come back: the choice is asked once.
            Assert.DoesNotContain("Enable License Expiration Reminders", device.Settle());
            device.Tap("Menu");
            device.Tap("Notification Preferences");
            device.WaitFor("License Reminder Emails");
            device.Tap("on");
            device.Send("back");
            var user = Backend.Shared.Store.FindUser(email);
            // The app sends the change with no screen to wait for, so the server's user field is
            // polled for up to 10000 ms.
            Assert.True(SpinWait.SpinUntil(() => !user.SendLicenseReminderEmail, 10000));
        }

        [Fact]
        public void TheBiometricSwitchUnlocksWithoutThePin()
        {
            // Extra host arguments --biometric yes; the null keeps a new data folder.
            using var device = new Device(Backend.Shared, null, "--biometric", "yes");
            // Giving pairs replaces Register's default, so the reminders popup must be answered
            // here too.
            device.Register("Enable Biometric", "No", "Enable License Expiration Reminders", "No");
            device.Tap("Menu");
            device.Tap("Use Biometric");
            device.WaitFor("[switch] on");
            device.Send("bg");
            device.Send("fg");
            // The tab bar shows right after the return to the foreground, with no PIN pad in
            // between.
            Assert.Contains("tabs:", device.Settle());
        }
    }
}
