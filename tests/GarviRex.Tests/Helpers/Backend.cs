using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ApiServer;
using GarviRex.Common.Unified.TestData;

namespace GarviRex.Tests.Helpers
{
    /// <summary>
    /// The back end of the tests: stubs/ApiServer started in this process on 127.0.0.1 with a free
    /// port, its own data folder and store. Its state is static, so one runs for all the tests; they
    /// keep out of each other's way by registering accounts of their own.
    /// </summary>
    public sealed class Backend
    {
        static readonly Lazy<Backend> shared = new Lazy<Backend>(() => new Backend());

        public static Backend Shared => shared.Value;

        /// <summary>The server's folder; the appsettings.json it wrote for the app lies here.</summary>
        public string Folder { get; }

        public string Url { get; }

        public Store Store => Envelope.Store;

        readonly HashSet<TestLicenseBase> taken = new HashSet<TestLicenseBase>();

        Backend()
        {
            Folder = NewFolder("server");
            var app = Program.Start(new[]
            {
                "--urls", "http://127.0.0.1:0",
                "--DataFolder", Folder,
                "--StoreFile", Path.Combine(Folder, "store.json"),
                "--appsettings", Path.Combine(Folder, "appsettings.json")
            });
            Url = app.Urls.First();
        }

        /// <summary>The code the server last "e-mailed" for the purpose, as the user reads it.</summary>
        public string CodeFor(string purpose, string email) => Store.FindCode(purpose, email)?.Code;

        /// <summary>The test's own call that marks the account's licence purchased; nothing else can.</summary>
        public void MarkPurchased(string email) => Store.FindUser(email).IsPurchased = true;

        /// <summary>The test's own call that pays the account's latest payment order; nothing else can.</summary>
        public void MarkOrderPaid(string email) => Store.FindUser(email).Orders.Last().IsPaid = true;

        /// <summary>
        /// The account's order whose purchase the server recorded, once the app has reported it (the app
        /// reports a paid order without waiting for the answer), or null when none is within a minute.
        /// </summary>
        public Order RecordedPurchase(string email)
        {
            var orders = Store.FindUser(email).Orders;
            SpinWait.SpinUntil(() => orders.Any(order => order.PurchasedUtc != null), TimeSpan.FromSeconds(60));
            return orders.SingleOrDefault(order => order.PurchasedUtc != null);
        }

        /// <summary>
        /// A licence for a test that no other test links (a licence links to one account only): a
        /// fresh one of the tests' own, added to the server's seeds, when it fits (or the test asks
        /// for no kind), else the first of 009's samples that fits.
        /// </summary>
        public TestLicenseBase TakeLicense(Func<TestLicenseBase, bool> fits = null)
        {
            lock (taken)
            {
                var fresh = new OwnLicense();
                var license = fits == null || fits(fresh) ? fresh : TestLicenseHelper.TestLicenses.First(l => !taken.Contains(l) && fits(l));
                if (license == fresh)
                    TestLicenseHelper.TestLicenses = TestLicenseHelper.TestLicenses.Append(fresh).ToList();
                taken.Add(license);
                return license;
            }
        }

        /// <summary>A valid licence made as 009's samples are, under a number of its own.</summary>
        sealed class OwnLicense : TestLicenseBase
        {
            static int count;
            // set before TestLicenseBase's constructor reads the number
            readonly string number = $"03{Interlocked.Increment(ref count):D7}";

            public override string EmailAddress => $"own.{number}@wallet-test.example";
            public override string DriversLicenseNumber => number;
            public override string PersonalStatus => PersonalStatuses.Valid;
            public override string LicenseDocumentKind => "PEDL_H";
        }

        /// <summary>A new empty folder for one server or device.</summary>
        public static string NewFolder(string name) =>
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "garvirex-tests", $"{name}-{Guid.NewGuid():N}")).FullName;
    }
}
