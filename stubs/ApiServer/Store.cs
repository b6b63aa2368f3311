// Stand-in for the app's back end: users, sessions, activation codes, linked licences and issued
// credentials, kept in memory and, when a file is named, saved to it as JSON after each change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using GarviRex.Common.Unified.Features.Users;

namespace ApiServer
{
    public class User
    {
        public string Email { get; set; }
        public string PasswordSalt { get; set; }
        public string PasswordHash { get; set; }
        public List<string> KnownDevices { get; set; } = new();
        public DeviceContract Device { get; set; }
        public bool SendLicenseReminderEmail { get; set; } = true;

        /// <summary>Number of the seed licence linked to this account, or null.</summary>
        public string DriverLicenseNumber { get; set; }
        public DateTime LicenseLinkedUtc { get; set; }
        public byte[] LicenseSecretBytes { get; set; }
        public int LicenseSecretId { get; set; }

        public bool FacialMatchPassed { get; set; }

        /// <summary>
        /// Whether the linked licence was purchased. This stand-in takes no payment: it starts
        /// false, is never read from the store file, and no route, option or setting sets it; only a
        /// test's own call in this process can.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public bool IsPurchased { get; internal set; }
        public List<IssuedCredential> Credentials { get; set; } = new();
        public List<Order> Orders { get; set; } = new();
    }

    /// <summary>
    /// A renewal or duplicate of the linked licence, or a registration renewal, from its payment
    /// token to its purchase.
    /// </summary>
    public class Order
    {
        public string Token { get; set; }
        /// <summary>"renewal", "duplicate" or "registration".</summary>
        public string Kind { get; set; }
        /// <summary>The licence number, or the registration's id.</summary>
        public string ReferenceId { get; set; }
        public decimal Total { get; set; }
        public DateTime CreatedUtc { get; set; }
        /// <summary>When the app reported the purchase of the paid order and it was recorded.</summary>
        public DateTime? PurchasedUtc { get; set; }
        /// <summary>For a recorded duplicate: the audit number of the new card it issued.</summary>
        public string AuditNumber { get; set; }

        /// <summary>
        /// Whether the order was paid. The payment stand-in page declines every payment: this
        /// starts false, is never read from the store file, and no route, option or setting sets
        /// it; only a test's own call in this process can.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public bool IsPaid { get; internal set; }
    }

    /// <summary>
    /// One signed-in device: its ApiKey, its device key U (public half) and the server key S made
    /// for it at log-in.
    /// </summary>
    public class Session
    {
        public string ApiKey { get; set; }
        public string Email { get; set; }
        public string DevicePublicKey { get; set; }
        public string ServerPrivateKey { get; set; }
        public DateTime CreatedUtc { get; set; }
    }

    /// <summary>
    /// An activation code "e-mailed" (printed) for a registration, a new-device log-in or an
    /// e-mail change.
    /// </summary>
    public class PendingCode
    {
        public string Purpose { get; set; }
        public string Email { get; set; }
        public string NewEmail { get; set; }
        public string Code { get; set; }
        public DateTime ExpiresUtc { get; set; }
        public int FailedAttempts { get; set; }
        public string PasswordSalt { get; set; }
        public string PasswordHash { get; set; }
    }

    public class IssuedCredential
    {
        public Guid Id { get; set; }
        public int Type { get; set; }
        public string ReferenceId { get; set; }
        public string Number { get; set; }
        public DateTime IssuedUtc { get; set; }
        public bool Removed { get; set; }
        /// <summary>
        /// For an mDL: the signed issuer data handed to the device, kept as issued; for a health
        /// card, permit or Medicaid card: the credential's JSON as issued (KeptCredentials.cs).
        /// </summary>
        public string Payload { get; set; }
    }

    public class StoreData
    {
        public List<User> Users { get; set; } = new();
        public List<Session> Sessions { get; set; } = new();
        public List<PendingCode> Codes { get; set; } = new();
    }

    public class Store
    {
        public const int MaxCodeAttempts = 5;
        public static readonly TimeSpan CodeLifetime = TimeSpan.FromMinutes(30);

        readonly string file;
        readonly StoreData data;
        public readonly object Lock = new();

        public Store(string file)
        {
            this.file = file;
            data = file != null && File.Exists(file)
                ? JsonSerializer.Deserialize<StoreData>(File.ReadAllText(file)) ?? new StoreData()
                : new StoreData();
        }

        public List<User> Users => data.Users;
        public List<Session> Sessions => data.Sessions;
        public List<PendingCode> Codes => data.Codes;

        public void Save()
        {
            if (file == null)
                return;
            lock (Lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                File.WriteAllText(file, JsonSerializer.Serialize(data, new JsonSerializerOptions { WriteIndented = true }));
            }
        }

        public User FindUser(string email)
        {
            lock (Lock)
                return data.Users.FirstOrDefault(u => string.Equals(u.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public Session FindSession(string apiKey)
        {
            lock (Lock)
                return data.Sessions.FirstOrDefault(s => s.ApiKey == apiKey);
        }

        public User UserOf(Session session) => session == null ? null : FindUser(session.Email);

        /// <summary>
        /// Makes a session with a new server key S; its public half goes back to the app as
        /// ServerIssuedPublicKey.
        /// </summary>
        public Session NewSession(string email, string devicePublicKey)
        {
            var session = new Session
            {
                ApiKey = Convert.ToHexString(RandomNumberGenerator.GetBytes(32)),
                Email = email,
                DevicePublicKey = devicePublicKey,
                ServerPrivateKey = Common.Crypto.RsaHelper.CreateNewKeyPair(),
                CreatedUtc = DateTime.UtcNow
            };
            lock (Lock)
                data.Sessions.Add(session);
            Save();
            return session;
        }

        public void EndSessions(Func<Session, bool> which)
        {
            lock (Lock)
                data.Sessions.RemoveAll(s => which(s));
            Save();
        }

        /// <summary>
        /// Replaces any earlier code for the same purpose and address, and prints the new one on
        /// the console in place of the e-mail.
        /// </summary>
        public PendingCode SendCode(string purpose, string email, string sendTo, Action<PendingCode> fill = null)
        {
            var code = new PendingCode
            {
                Purpose = purpose,
                Email = email,
                Code = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6"),
                ExpiresUtc = DateTime.UtcNow + CodeLifetime
            };
            fill?.Invoke(code);
            lock (Lock)
            {
                data.Codes.RemoveAll(c => c.Purpose == purpose && string.Equals(c.Email, email, StringComparison.OrdinalIgnoreCase));
                data.Codes.Add(code);
            }
            Save();
            Mail(sendTo, $"Your activation code ({purpose}) is {code.Code}");
            return code;
        }

        public PendingCode FindCode(string purpose, string email)
        {
            lock (Lock)
                return data.Codes.FirstOrDefault(c => c.Purpose == purpose && string.Equals(c.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public void RemoveCode(PendingCode code)
        {
            lock (Lock)
                data.Codes.Remove(code);
            Save();
        }

        /// <summary>The last e-mail to each address, as its owner reads it.</summary>
        public static readonly System.Collections.Concurrent.ConcurrentDictionary<string, string> Mailbox = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The server's e-mail: a line on the console.
        /// </summary>
        public static void Mail(string to, string text)
        {
            Console.WriteLine($"=== E-MAIL to {to}: {text}");
            Mailbox[to] = text;
        }

        public static (string salt, string hash) HashPassword(string password)
        {
            var salt = RandomNumberGenerator.GetBytes(16);
            return (Convert.ToBase64String(salt), Convert.ToBase64String(Pbkdf2(password, salt)));
        }

        public static bool CheckPassword(string password, string salt, string hash)
        {
            if (password == null || salt == null || hash == null)
                return false;
            return CryptographicOperations.FixedTimeEquals(Pbkdf2(password, Convert.FromBase64String(salt)), Convert.FromBase64String(hash));
        }

        static byte[] Pbkdf2(string password, byte[] salt)
            => Rfc2898DeriveBytes.Pbkdf2(password ?? string.Empty, salt, 100_000, HashAlgorithmName.SHA256, 32);
    }
}
