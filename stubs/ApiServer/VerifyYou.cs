// Stand-in for the app's back end: VerifyYou. A scanned VerifyYou code is checked with 009's
// VerifyYouProvider against the secret issued with the holder's linked licence, and answered with
// the licence data its scopes allow; a scanned physical licence is looked up among the seed
// licences. Remote VerifyYou: a requester starts a session (plain JSON, outside the app's
// envelope) and gets a code or a link token; the holder's app validates it and approves or
// rejects; the requester reads the answer.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using GarviRex.Common.Unified.Extensions;
using GarviRex.Common.Unified.Features.Config;
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Common.Unified.Features.VerifyYou;
using GarviRex.Common.Unified.Features.VerifyYouRemote;
using GarviRex.Common.Unified.Helpers;
using GarviRex.Common.Unified.TestData;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    public static class VerifyYou
    {
        static Store Store => Envelope.Store;

        /// <summary>Largest gap between a code's embedded time and now.</summary>
        static readonly TimeSpan AllowedCodeAge = TimeSpan.FromMinutes(5);
        static readonly TimeSpan RemoteCodeLifetime = TimeSpan.FromMinutes(10);
        static readonly TimeSpan RemoteLinkLifetime = TimeSpan.FromDays(1);

        /// <summary>
        /// The secrets issued with linked licences; a code's time is accepted once per secret.
        /// </summary>
        class StoreSecrets : ISharedSecretProvider
        {
            static readonly HashSet<(long, int)> UsedNonces = new();

            public SecretResult GetSecretById(int secretId)
            {
                var user = UserOfSecret(secretId);
                if (user == null)
                    return new SecretResult { DeviceSecretId = secretId, ErrorType = InternalVerifyYouErrorType.NoSuchSecretId, ErrorMessage = "This VerifyYou code is invalid." };
                return new SecretResult { DeviceSecretId = secretId, SecretKey = user.LicenseSecretBytes };
            }

            public bool ValidNonce(long nonce, int resultDeviceSecretId)
            {
                lock (UsedNonces)
                    return UsedNonces.Add((nonce, resultDeviceSecretId));
            }
        }

        static User UserOfSecret(int secretId)
        {
            lock (Store.Lock)
                return Store.Users.FirstOrDefault(u => u.LicenseSecretBytes != null && u.LicenseSecretId == secretId);
        }

        class RemoteSession
        {
            public int Id { get; set; }
            public string Code { get; set; }
            public VerifyYouRemoteSessionSource Source { get; set; }
            public string ByUser { get; set; }
            public VerifyYouRemoteDataScopes DataScopes { get; set; }
            public DateTimeOffset ExpirationUtc { get; set; }
            public bool Answered { get; set; }
            public bool Approved { get; set; }
            public string AnsweredBy { get; set; }
            public Dictionary<string, string> DataAttributes { get; set; }
        }

        static readonly ConcurrentDictionary<string, RemoteSession> RemoteSessions = new();
        static int lastSessionId;

        public static void Map(RouteGroupBuilder api, ConfigContract config)
        {
            api.MapPost("/verify-you", Envelope.Handle(c => Verify(c, BodyText(c), null, config)));
            api.MapPost("/verify-you/pro", Envelope.Handle(c =>
            {
                var pro = c.Read<VerifyYouProContract>();
                return Verify(c, pro?.VerifyYouMessage, pro, config);
            }));
            api.MapPost("/verify-you/physical-license", Envelope.Handle(c => VerifyPhysicalLicense(c, c.Read<PhysicalLicenseVerifyYouContract>())));

            api.MapGet("/verify-you-remote/{code}", Envelope.Handle(c => ValidateRemote(c, VerifyYouRemoteSessionSource.Code, c.Route("code"))));
            api.MapPost("/verify-you-remote/{code}", Envelope.Handle(c => ProcessRemote(c, VerifyYouRemoteSessionSource.Code, c.Route("code"), c.Read<VerifyYouRemoteResponseContract>())));
            api.MapGet("/verify-you-remote-link/{token}", Envelope.Handle(c => ValidateRemote(c, VerifyYouRemoteSessionSource.Link, c.Route("token"))));
            api.MapPost("/verify-you-remote-link/{token}", Envelope.Handle(c => ProcessRemote(c, VerifyYouRemoteSessionSource.Link, c.Route("token"), c.Read<VerifyYouRemoteResponseContract>())));

            // The requester's side: plain JSON.
            api.MapPost("/verify-you-remote/session", (StartVerifyYouRemoteSessionRequestContract contract, string dataScopes, string source) => StartRemote(contract, dataScopes, source));
            api.MapGet("/verify-you-remote/session/{code}", (string code) => RemoteResult(code));
        }

        /// <summary>
        /// The code as the client sends a bare string body: raw text, or a JSON string.
        /// </summary>
        static string BodyText(Call call)
        {
            var text = call.Body == null ? "" : Encoding.UTF8.GetString(call.Body).Trim();
            return text.StartsWith("\"") ? JsonSerializer.Deserialize<string>(text) : text;
        }

        public static string Status(TestLicenseBase license)
            => license.LicenseDocument?.ExpirationDate < DateTime.Today ? LicenseStatusHelper.Expired : license.PersonalStatus;

        static string Portrait(TestLicenseBase license)
        {
            var data = license.LicenseMedia?.FirstOrDefault(m => m.LicenseMediaType != "ApplicantSignature" && m.Data != null)?.Data;
            return data == null ? null : Convert.ToBase64String(data);
        }

        static string Name(TestLicenseBase license)
            => new LicenseContract { FirstName = license.FirstName, MiddleName = license.MiddleName, LastName = license.LastName, Suffix = license.Suffix }.CreateNameScope();

        static string CoarseAge(TestLicenseBase license) => license.DateOfBirth.GetCoarseAge(TimeZoneInfo.Local);

        static object Verify(Call call, string code, VerifyYouProContract pro, ConfigContract config)
        {
            if (pro?.CompanyId != null && config.VerifyYouProCompanies?.Any(x => x.Id == pro.CompanyId) != true)
                return Account.Fail<VerifyYouContract>(nameof(pro.CompanyId), "This company is not registered for VerifyYou Pro.");

            var decoded = new VerifyYouProvider(new StoreSecrets(), AllowedCodeAge).Decode(code?.Trim());
            var holder = decoded.ErrorMessage == null ? UserOfSecret(decoded.DeviceSecretId) : null;
            var license = Licenses.LinkedLicense(holder);
            if (decoded.ErrorMessage == null && license == null)
                decoded.ErrorMessage = "The license behind this VerifyYou code is no longer linked.";
            Console.WriteLine($"VerifyYou{(pro != null ? " Pro" : "")} code scanned by {call.Session.Email}"
                + (pro != null ? $" for company {pro.CompanyId} at {pro.Latitude},{pro.Longitude} ref {pro.ReferenceNumber}" : "")
                + $": {decoded.ErrorMessage ?? "holder " + holder.Email + ", scopes " + decoded.VerifyYouDataScopesFlags}");
            if (decoded.ErrorMessage != null)
                return Account.Ok(new VerifyYouContract { ErrorMessage = decoded.ErrorMessage });

            var contract = new VerifyYouContract { CredentialType = license.DornetoCredential?.CredentialType ?? default };
            contract.AddWithCheck(decoded, VerifyYouDataScopes.ValidLicenseCheck, () => Status(license));
            contract.AddWithCheck(decoded, VerifyYouDataScopes.CoarseAgeCheck, () => CoarseAge(license));
            contract.AddWithCheck(decoded, VerifyYouDataScopes.LicenseNumberAccess, license.DriversLicenseNumber);
            contract.AddWithCheck(decoded, VerifyYouDataScopes.LicenseNameAccess, () => Name(license));
            contract.AddWithCheck(decoded, VerifyYouDataScopes.DriversLicensePortrait, () => Portrait(license));
            return Account.Ok(contract);
        }

        /// <summary>
        /// The licence on file for the card's number, audit number and birth date: its status,
        /// name and age band.
        /// </summary>
        static object VerifyPhysicalLicense(Call call, PhysicalLicenseVerifyYouContract contract)
        {
            var license = TestLicenseHelper.Get(contract?.DriverLicenseNumber?.Trim());
            if (license == null || license.AuditNumber != contract.AuditNumber?.Trim() || license.DateOfBirth.Date != contract.DateOfBirth.Date)
                license = null;
            Console.WriteLine($"Physical licence {contract?.DriverLicenseNumber} scanned by {call.Session.Email}"
                + (contract?.VerifyYouProCompanyId != null ? $" for company {contract.VerifyYouProCompanyId} at {contract.Latitude},{contract.Longitude} ref {contract.ReferenceNumber}" : "")
                + (license == null ? ": not on file" : ": " + Status(license)));
            if (license == null)
                return Account.Ok(new VerifyYouContract { ErrorMessage = "We could not find a license on file matching this card." });

            var all = new DecodedVerifyYouMessage { VerifyYouDataScopesFlags = VerifyYouDataScopes.ValidLicenseCheck | VerifyYouDataScopes.LicenseNameAccess | VerifyYouDataScopes.CoarseAgeCheck };
            var result = new VerifyYouContract { CredentialType = license.DornetoCredential?.CredentialType ?? default };
            result.AddWithCheck(all, VerifyYouDataScopes.ValidLicenseCheck, () => Status(license));
            result.AddWithCheck(all, VerifyYouDataScopes.LicenseNameAccess, () => Name(license));
            result.AddWithCheck(all, VerifyYouDataScopes.CoarseAgeCheck, () => CoarseAge(license));
            return Account.Ok(result);
        }

        static readonly int[,] Damm =
        {
            { 0, 3, 1, 7, 5, 9, 8, 6, 4, 2 },
            { 7, 0, 9, 2, 1, 5, 4, 8, 6, 3 },
            { 4, 2, 0, 6, 8, 7, 1, 3, 5, 9 },
            { 1, 7, 5, 0, 9, 8, 3, 4, 2, 6 },
            { 6, 1, 2, 3, 0, 4, 5, 9, 7, 8 },
            { 3, 6, 7, 4, 2, 0, 9, 5, 8, 1 },
            { 5, 8, 6, 9, 7, 2, 0, 1, 3, 4 },
            { 8, 9, 4, 5, 3, 6, 2, 0, 1, 7 },
            { 9, 4, 3, 8, 6, 1, 7, 2, 0, 5 },
            { 2, 5, 8, 1, 4, 3, 6, 7, 9, 0 }
        };

        /// <summary>
        /// Five random digits and their Damm check digit, which the app checks before sending a
        /// typed code (011 DammAlgorithm).
        /// </summary>
        static string NewCode()
        {
            var digits = RandomNumberGenerator.GetInt32(0, 100000).ToString("D5");
            var interim = 0;
            foreach (var c in digits)
                interim = Damm[interim, c - '0'];
            return digits + interim;
        }

        static IResult StartRemote(StartVerifyYouRemoteSessionRequestContract contract, string dataScopes, string source)
        {
            if (string.IsNullOrWhiteSpace(contract?.ByUser))
                return Results.BadRequest("ByUser is required.");
            if (!Enum.TryParse<VerifyYouRemoteDataScopes>(dataScopes, true, out var scopes) || scopes == 0)
                return Results.BadRequest("dataScopes must name the data asked for, e.g. Name,CoarseAge.");
            var kind = VerifyYouRemoteSessionSource.Code;
            if (source != null && !Enum.TryParse(source, true, out kind))
                return Results.BadRequest("source must be Code or Link.");

            var session = new RemoteSession
            {
                Id = System.Threading.Interlocked.Increment(ref lastSessionId),
                Source = kind,
                ByUser = contract.ByUser.Trim(),
                DataScopes = scopes,
                ExpirationUtc = DateTimeOffset.UtcNow + (kind == VerifyYouRemoteSessionSource.Link ? RemoteLinkLifetime : RemoteCodeLifetime)
            };
            foreach (var old in RemoteSessions.Where(x => x.Value.ExpirationUtc < DateTimeOffset.UtcNow.AddDays(-1)).ToList())
                RemoteSessions.TryRemove(old.Key, out _);
            do
                session.Code = kind == VerifyYouRemoteSessionSource.Link ? Base64Url(RandomNumberGenerator.GetBytes(24)) : NewCode();
            while (!RemoteSessions.TryAdd(session.Code, session));

            Console.WriteLine($"Remote VerifyYou session {session.Id} for {session.ByUser} ({session.DataScopes}): "
                + (kind == VerifyYouRemoteSessionSource.Link ? $"garvirex://verifyyouremotelink?token={session.Code}" : $"code {session.Code}"));
            return Results.Ok(new StartVerifyYouRemoteSessionResultContract
            {
                Code = session.Code,
                ExpirationUtc = session.ExpirationUtc,
                SessionId = contract.DebugSession == true ? session.Id : null
            });
        }

        static string Base64Url(byte[] data) => Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        /// <summary>
        /// The answer for the requester: 202 while the holder has not answered.
        /// </summary>
        static IResult RemoteResult(string code)
        {
            if (code == null || !RemoteSessions.TryGetValue(code, out var session))
                return Results.NotFound();
            var response = new VerifyYouProRemoteSessionResponse
            {
                Id = session.Id,
                RequestingUserEmail = session.ByUser,
                Approved = session.Approved,
                DataAttributes = session.DataAttributes
            };
            return session.Answered ? Results.Ok(response) : Results.Json(response, statusCode: StatusCodes.Status202Accepted);
        }

        /// <summary>
        /// The session open for this code or token, or why it can't be answered.
        /// </summary>
        static (RemoteSession, string) OpenSession(VerifyYouRemoteSessionSource source, string code)
        {
            if (code == null || !RemoteSessions.TryGetValue(code, out var session) || session.Source != source)
                return (null, source == VerifyYouRemoteSessionSource.Link ? "This remote verification link is not valid." : "This remote verification code is not valid.");
            if (session.Answered)
                return (null, "This remote verification request has already been answered.");
            if (session.ExpirationUtc < DateTimeOffset.UtcNow)
                return (null, "This remote verification request has expired.");
            return (session, null);
        }

        static object ValidateRemote(Call call, VerifyYouRemoteSessionSource source, string code)
        {
            var (session, error) = OpenSession(source, code);
            if (session != null && Licenses.LinkedLicense(Store.UserOf(call.Session)) == null)
                error = "Please add your license before answering a remote verification.";
            if (error != null)
                return Account.Ok(new VerifyYouRemoteContract { ErrorMessage = error });
            return Account.Ok(new VerifyYouRemoteContract
            {
                ReasonText = $"{session.ByUser} asks to verify your " + string.Join(", ", Enum.GetValues<VerifyYouRemoteDataScopes>().Where(s => session.DataScopes.HasFlag(s)).Select(s => s.DisplayName())) + ".",
                DataScopes = session.DataScopes,
                ExpirationTimestamp = session.ExpirationUtc
            });
        }

        static string Date(DateTime? date) => date?.ToString("yyyy-MM-dd");

        /// <summary>
        /// One asked-for value from the holder's licence; the vaccination values only the device
        /// holds, and sends.
        /// </summary>
        static string Attribute(VerifyYouRemoteDataScopes scope, TestLicenseBase license, User user, VerifyYouRemoteResponseContract answer) => scope switch
        {
            VerifyYouRemoteDataScopes.FrontPortrait => Portrait(license),
            VerifyYouRemoteDataScopes.Name => Name(license),
            VerifyYouRemoteDataScopes.LicenseStatus => Status(license),
            VerifyYouRemoteDataScopes.LicenseNumber => license.DriversLicenseNumber,
            VerifyYouRemoteDataScopes.DateOfIssue => Date(license.LicenseDocument?.IssueDate),
            VerifyYouRemoteDataScopes.DateOfBirth => Date(license.DateOfBirth),
            VerifyYouRemoteDataScopes.Address => $"{license.AddressLine1} {license.AddressLine2}".Trim() + $", {license.City}, {license.State} {license.ZipCode}",
            VerifyYouRemoteDataScopes.LicenseClass => license.LicenseClass,
            VerifyYouRemoteDataScopes.Sex => license.SexType,
            VerifyYouRemoteDataScopes.AuditNumber => license.AuditNumber,
            VerifyYouRemoteDataScopes.Signature => license.LicenseMedia?.FirstOrDefault(m => m.LicenseMediaType == "ApplicantSignature" && m.Data != null)?.Data is { } s ? Convert.ToBase64String(s) : null,
            VerifyYouRemoteDataScopes.CoarseAge => CoarseAge(license),
            VerifyYouRemoteDataScopes.LicenseExpirationDate => Date(license.LicenseDocument?.ExpirationDate),
            _ => answer.DataAttributesFromDevice != null && answer.DataAttributesFromDevice.TryGetValue(scope, out var fromDevice) ? fromDevice : null
        };

        static object ProcessRemote(Call call, VerifyYouRemoteSessionSource source, string code, VerifyYouRemoteResponseContract answer)
        {
            var user = Store.UserOf(call.Session);
            var license = Licenses.LinkedLicense(user);
            var (session, error) = OpenSession(source, code);
            if (session != null && license == null)
                error = "Please add your license before answering a remote verification.";
            if (error != null || answer == null)
                return Account.Ok(new VerifyYouRemoteResultContract { ErrorMessage = error ?? "No answer was given." });

            lock (session)
            {
                if (session.Answered)
                    return Account.Ok(new VerifyYouRemoteResultContract { ErrorMessage = "This remote verification request has already been answered." });
                session.Answered = true;
                session.Approved = answer.Approve;
                session.AnsweredBy = user.Email;
                session.DataAttributes = !answer.Approve ? new Dictionary<string, string>() : Enum.GetValues<VerifyYouRemoteDataScopes>()
                    .Where(s => session.DataScopes.HasFlag(s))
                    .ToDictionary(s => s.ToString(), s => Attribute(s, license, user, answer));
            }
            Console.WriteLine($"Remote VerifyYou session {session.Id} {(answer.Approve ? "approved" : "rejected")} by {user.Email}");
            return Account.Ok(new VerifyYouRemoteResultContract
            {
                ResultText = answer.Approve ? $"Your information was shared with {session.ByUser}." : $"You declined the request from {session.ByUser}."
            });
        }
    }
}
