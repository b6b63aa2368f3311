// Stand-in for the app's back end: account routes (register, log in, activation codes, password and
// e-mail changes, log out, delete) and the configuration and feature routes.
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Crypto;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Features.Authentication;
using GarviRex.Common.Unified.Features.Config;
using GarviRex.Common.Unified.Features.FeatureManagement;
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Common.Unified.Features.Users;
using GarviRex.Common.Unified.TestData;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    public static class Account
    {
        static Store Store => Envelope.Store;

        public static void Map(RouteGroupBuilder api, ConfigContract config)
        {
            api.MapPost("/mobile-user/register-account", Envelope.Handle(c => Register(c.Read<CreateMobileUserAccountContract>()), anonymousAllowed: true));
            api.MapPost("/mobile-user/complete-register-account", Envelope.Handle(c => CompleteRegistration(c, c.Read<CreateMobileUserAccountContract>()), anonymousAllowed: true));
            api.MapPost("/mobile-user/device-login", Envelope.Handle(c => Login(c, c.Read<AuthenticateMobileUserContract>()), anonymousAllowed: true));
            api.MapPost("/mobile-user/complete-device-login", Envelope.Handle(c => CompleteLogin(c, c.Read<AuthenticateMobileUserContract>()), anonymousAllowed: true));
            api.MapPost("/mobile-user/forgot-password", Envelope.Handle(c => ForgotPassword(c.Query("emailAddress")), anonymousAllowed: true));
            api.MapPost("/mobile-user/forgot-email", Envelope.Handle(c => ForgotEmail(c.Read<ValidatableLicenseContract>()), anonymousAllowed: true));
            api.MapPost("/mobile-user/logout", Envelope.Handle(c => Logout(c, all: false)));
            api.MapPost("/mobile-user/logout-all", Envelope.Handle(c => Logout(c, all: true)));
            api.MapDelete("/mobile-user/delete", Envelope.Handle(DeleteAccount));
            api.MapPost("/mobile-user/change-password", Envelope.Handle(c => ChangePassword(c, c.Read<ChangePasswordContract>())));
            api.MapPost("/mobile-user/verify-new-email-address", Envelope.Handle(c => VerifyNewEmailAddress(c, c.Read<ChangeEmailAddressContract>())));
            api.MapPost("/mobile-user/complete-change-email-address", Envelope.Handle(c => CompleteChangeEmailAddress(c, c.Read<ChangeEmailAddressContract>())));

            api.MapGet("/config/latest", Envelope.Handle(c => config, anonymousAllowed: true));
            api.MapGet("/config/sync", Envelope.Handle(c => config, anonymousAllowed: true));
            api.MapPost("/config/sync-configuration", Envelope.Handle(c => SyncConfiguration(c, c.Read<ConfigurationSyncContract>(), config)));
            api.MapGet("/features", Envelope.Handle(c => Features(), anonymousAllowed: true));
        }

        public static CommandResultBase<T> Fail<T>(string property, string message)
            => new CommandResultBase<T> { Errors = new List<ValidationError> { new ValidationError(property, message) } };

        public static CommandResultBase Fail(string property, string message)
            => new CommandResultBase { Errors = new List<ValidationError> { new ValidationError(property, message) } };

        public static CommandResultBase<T> Ok<T>(T result) => new CommandResultBase<T> { Result = result };

        static object Register(CreateMobileUserAccountContract contract)
        {
            var email = contract?.EmailAddress?.Trim();
            if (string.IsNullOrEmpty(email) || !email.Contains('@'))
                return Fail<ActivationCodeStatus>(nameof(contract.EmailAddress), "Please enter a valid email address.");
            if (string.IsNullOrEmpty(contract.Password))
                return Fail<ActivationCodeStatus>(nameof(contract.Password), "Please enter a password.");
            if (contract.Password != contract.ConfirmPassword)
                return Fail<ActivationCodeStatus>(nameof(contract.ConfirmPassword), "The passwords do not match.");
            if (Store.FindUser(email) != null)
                return Fail<ActivationCodeStatus>(nameof(contract.EmailAddress), "An account already exists for this email address. Please log in instead.");

            var (salt, hash) = Store.HashPassword(contract.Password);
            Store.SendCode("register", email, email, code =>
            {
                code.PasswordSalt = salt;
                code.PasswordHash = hash;
            });
            return Ok(ActivationCodeStatus.CodeSent);
        }

        /// <summary>
        /// Checks a submitted activation code; null when it is right (the code is then used up).
        /// </summary>
        static ActivationCodeStatus? CheckCode(PendingCode code, string submitted)
        {
            if (code == null)
                return ActivationCodeStatus.NewCodeNeeded;
            if (code.ExpiresUtc < DateTime.UtcNow)
            {
                Store.RemoveCode(code);
                return ActivationCodeStatus.NewCodeNeeded;
            }
            if (code.Code != submitted?.Trim())
            {
                code.FailedAttempts++;
                if (code.FailedAttempts >= Store.MaxCodeAttempts)
                {
                    Store.RemoveCode(code);
                    return ActivationCodeStatus.TemporarilyBanned;
                }
                Store.Save();
                return ActivationCodeStatus.SubmittedCodeInvalid;
            }
            Store.RemoveCode(code);
            return null;
        }

        static LoginContract SignedIn(Session session, ActivationCodeStatus status) => new LoginContract
        {
            ApiKey = session.ApiKey,
            ServerIssuedPublicKey = RsaHelper.GetPublicKey(session.ServerPrivateKey),
            ActivationCodeStatus = status
        };

        static object CompleteRegistration(Call call, CreateMobileUserAccountContract contract)
        {
            var email = contract?.EmailAddress?.Trim();
            var code = Store.FindCode("register", email);
            if (code != null && !Store.CheckPassword(contract.Password, code.PasswordSalt, code.PasswordHash))
                return Fail<LoginContract>(nameof(contract.Password), "The password does not match the one given at registration.");
            var failure = CheckCode(code, contract?.ActivationCode);
            if (failure != null)
                return Ok(new LoginContract { ActivationCodeStatus = failure });
            if (Store.FindUser(email) != null)
                return Fail<LoginContract>(nameof(contract.EmailAddress), "An account already exists for this email address. Please log in instead.");

            var user = new User { Email = email, PasswordSalt = code.PasswordSalt, PasswordHash = code.PasswordHash, Device = contract.Device };
            if (contract.Device?.Identifier != null)
                user.KnownDevices.Add(contract.Device.Identifier);
            lock (Store.Lock)
                Store.Users.Add(user);
            Store.Save();
            Console.WriteLine($"Registered {email}");
            return Ok(SignedIn(Store.NewSession(email, call.DevicePublicKey), ActivationCodeStatus.SubmittedCodeValid));
        }

        static object Login(Call call, AuthenticateMobileUserContract contract)
        {
            var user = Store.FindUser(contract?.EmailAddress);
            if (user == null || !Store.CheckPassword(contract.Password, user.PasswordSalt, user.PasswordHash))
                return Fail<LoginContract>(nameof(contract.EmailAddress), "The email address or password is incorrect.");

            // A device that has signed in before needs no code.
            if (contract.Device?.Identifier != null && user.KnownDevices.Contains(contract.Device.Identifier))
            {
                user.Device = contract.Device;
                return Ok(SignedIn(Store.NewSession(user.Email, call.DevicePublicKey), ActivationCodeStatus.CodeNotNeeded));
            }

            Store.SendCode("login", user.Email, user.Email);
            return Ok(new LoginContract { ActivationCodeStatus = ActivationCodeStatus.CodeSent });
        }

        static object CompleteLogin(Call call, AuthenticateMobileUserContract contract)
        {
            var user = Store.FindUser(contract?.EmailAddress);
            if (user == null || !Store.CheckPassword(contract.Password, user.PasswordSalt, user.PasswordHash))
                return Fail<LoginContract>(nameof(contract.EmailAddress), "The email address or password is incorrect.");

            var failure = CheckCode(Store.FindCode("login", user.Email), contract.ActivationCode);
            if (failure != null)
                return Ok(new LoginContract { ActivationCodeStatus = failure });

            if (contract.Device?.Identifier != null && !user.KnownDevices.Contains(contract.Device.Identifier))
                user.KnownDevices.Add(contract.Device.Identifier);
            user.Device = contract.Device;
            Store.Save();
            return Ok(SignedIn(Store.NewSession(user.Email, call.DevicePublicKey), ActivationCodeStatus.SubmittedCodeValid));
        }

        /// <summary>
        /// Sets a new temporary password and "mails" it. The answer is the same whether or not
        /// the address has an account.
        /// </summary>
        static object ForgotPassword(string emailAddress)
        {
            var user = Store.FindUser(emailAddress);
            if (user != null)
            {
                var temporary = Convert.ToBase64String(System.Security.Cryptography.RandomNumberGenerator.GetBytes(9));
                (user.PasswordSalt, user.PasswordHash) = Store.HashPassword(temporary);
                Store.Save();
                Store.Mail(user.Email, $"Your password was reset. Log in with the temporary password {temporary} and change it in Settings.");
            }
            return new CommandResultBase();
        }

        static object ForgotEmail(ValidatableLicenseContract contract)
        {
            var license = Licenses.FindSeedLicense(contract?.DriverLicenseNumber, contract?.AuditNumber, contract);
            var user = license == null ? null : Store.Users.FirstOrDefault(u => u.DriverLicenseNumber == license.DriversLicenseNumber);
            if (user == null)
                return Fail<string>(nameof(contract.DriverLicenseNumber), "We could not find an account linked to this license.");
            Store.Mail(user.Email, "You asked which e-mail address your account uses: this one. Reset your password from the log in page if needed.");
            return Ok(user.Email);
        }

        static object Logout(Call call, bool all)
        {
            var session = call.Session;
            Store.EndSessions(s => all ? string.Equals(s.Email, session.Email, StringComparison.OrdinalIgnoreCase) : s.ApiKey == session.ApiKey);
            return new CommandResultBase();
        }

        static object DeleteAccount(Call call)
        {
            var user = Store.UserOf(call.Session);
            lock (Store.Lock)
            {
                Store.Users.Remove(user);
                Store.Codes.RemoveAll(c => string.Equals(c.Email, user?.Email, StringComparison.OrdinalIgnoreCase));
            }
            Store.EndSessions(s => string.Equals(s.Email, call.Session.Email, StringComparison.OrdinalIgnoreCase));
            Console.WriteLine($"Deleted account {call.Session.Email}");
            return new CommandResultBase();
        }

        static object ChangePassword(Call call, ChangePasswordContract contract)
        {
            var user = Store.UserOf(call.Session);
            if (!Store.CheckPassword(contract?.OldPassword, user.PasswordSalt, user.PasswordHash))
                return Fail(nameof(contract.OldPassword), "The current password is incorrect.");
            if (string.IsNullOrEmpty(contract.NewPassword))
                return Fail(nameof(contract.NewPassword), "Please enter a new password.");
            if (contract.NewPassword != contract.ConfirmPassword)
                return Fail(nameof(contract.ConfirmPassword), "The passwords do not match.");
            (user.PasswordSalt, user.PasswordHash) = Store.HashPassword(contract.NewPassword);
            Store.Save();
            return new CommandResultBase();
        }

        static object VerifyNewEmailAddress(Call call, ChangeEmailAddressContract contract)
        {
            var user = Store.UserOf(call.Session);
            var newEmail = contract?.EmailAddress?.Trim();
            if (!Store.CheckPassword(contract?.CurrentPassword, user.PasswordSalt, user.PasswordHash))
                return Fail<ActivationCodeStatus>(nameof(contract.CurrentPassword), "The current password is incorrect.");
            if (string.IsNullOrEmpty(newEmail) || !newEmail.Contains('@'))
                return Fail<ActivationCodeStatus>(nameof(contract.EmailAddress), "Please enter a valid email address.");
            if (Store.FindUser(newEmail) != null)
                return Fail<ActivationCodeStatus>(nameof(contract.EmailAddress), "An account already exists for this email address.");
            Store.SendCode("change-email", user.Email, newEmail, code => code.NewEmail = newEmail);
            return Ok(ActivationCodeStatus.CodeSent);
        }

        static object CompleteChangeEmailAddress(Call call, ChangeEmailAddressContract contract)
        {
            var user = Store.UserOf(call.Session);
            var code = Store.FindCode("change-email", user.Email);
            if (code != null && !string.Equals(code.NewEmail, contract?.EmailAddress?.Trim(), StringComparison.OrdinalIgnoreCase))
                return Fail<ActivationCodeStatus>(nameof(contract.EmailAddress), "This is not the address the code was sent to.");
            var failure = CheckCode(code, contract?.ActivationCode);
            if (failure != null)
                return Ok(failure.Value);
            if (Store.FindUser(code.NewEmail) != null)
                return Fail<ActivationCodeStatus>(nameof(contract.EmailAddress), "An account already exists for this email address.");

            var oldEmail = user.Email;
            lock (Store.Lock)
            {
                user.Email = code.NewEmail;
                foreach (var session in Store.Sessions.Where(s => string.Equals(s.Email, oldEmail, StringComparison.OrdinalIgnoreCase)))
                    session.Email = code.NewEmail;
            }
            Store.Save();
            Console.WriteLine($"E-mail changed from {oldEmail} to {user.Email}");
            return Ok(ActivationCodeStatus.SubmittedCodeValid);
        }

        /// <summary>
        /// Stores the device and the e-mail reminder choice, and answers with the server's lists and
        /// switches plus the stored choice.
        /// </summary>
        static object SyncConfiguration(Call call, ConfigurationSyncContract contract, ConfigContract config)
        {
            var user = Store.UserOf(call.Session);
            if (contract?.DeviceContract != null)
            {
                user.Device = contract.DeviceContract;
                if (contract.DeviceContract.Identifier != null && !user.KnownDevices.Contains(contract.DeviceContract.Identifier))
                    user.KnownDevices.Add(contract.DeviceContract.Identifier);
            }
            if (contract?.SendLicenseReminderEmail != null)
                user.SendLicenseReminderEmail = contract.SendLicenseReminderEmail.Value;
            Store.Save();

            return Ok(new ConfigurationSyncContract
            {
                DigitalCertificateTrustContracts = config.DigitalCertificateTrustContracts,
                VerifyYouProCompanies = config.VerifyYouProCompanies,
                KnownVaccinations = config.KnownVaccinations,
                Hotlines = config.Hotlines,
                SendLicenseReminderEmail = user.SendLicenseReminderEmail,
                UpdateAvailable = false,
                DeviceContract = user.Device,
                MdlAllowed = config.MdlAllowed,
                VRAllowed = config.VRAllowed,
                VRRenewalAllowed = config.VRRenewalAllowed,
                MCOAllowed = config.MCOAllowed
            });
        }

        /// <summary>
        /// Every feature flag the contracts know, unless the "Features" setting lists fewer.
        /// </summary>
        public static List<string> EnabledFeatures { get; set; }

        static object Features() => new AvailableFeaturesResponseDto
        {
            Available = EnabledFeatures ?? Enum.GetNames(typeof(FeatureFlagType)).ToList()
        };
    }
}
