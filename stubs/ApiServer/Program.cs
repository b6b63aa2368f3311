// Stand-in for the app's back end (the service behind 011's IApiClient), which can't be had: an
// ASP.NET Core minimal API under /api/v1 that speaks the app's signed and encrypted envelope
// (Envelope.cs) and keeps users, licences and credentials in a small store (Store.cs).
//
// Run: dotnet run --project stubs/ApiServer -- --urls http://127.0.0.1:5080 [--appsettings PATH]
//      [--DataFolder PATH] [--StoreFile PATH] [--Features a,b] [--AppConfig:HelpUrl URL ...]
// The default server key D is made at first start and kept in DataFolder; --appsettings writes the
// app's appsettings.json (ApiUrl, DefaultPublicKey, ...) for the app host to use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Common.Crypto;
using GarviRex.Common.Unified.Features.Config;
using GarviRex.Common.Unified.Features.DigitalCertificates;
using GarviRex.Common.Unified.Features.HealthCards.CovidSearch;
using GarviRex.Common.Unified.Features.Hotlines;
using GarviRex.Common.Unified.Features.VerifyYou;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace ApiServer
{
    public static class Program
    {
        public const string BasePath = "/api/v1";

        public static void Main(string[] args) => Start(args).WaitForShutdown();

        /// <summary>Starts the server (the tests start it in their own process) and returns it running.</summary>
        public static WebApplication Start(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            var settings = builder.Configuration;

            var dataFolder = settings["DataFolder"]
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "GarviRexApiServer");
            Directory.CreateDirectory(dataFolder);

            // D: the default server key pair, made once and kept.
            var keyFile = Path.Combine(dataFolder, "default-server-key.xml");
            if (!File.Exists(keyFile))
            {
                File.WriteAllText(keyFile, RsaHelper.CreateNewKeyPair());
                Console.WriteLine($"Made the default server key: {keyFile}");
            }
            Envelope.DefaultPrivateKey = File.ReadAllText(keyFile);
            Envelope.Store = new Store(settings["StoreFile"]);
            if (!string.IsNullOrEmpty(settings["Features"]))
                Account.EnabledFeatures = settings["Features"].Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();

            Mdl.Init(dataFolder);
            FaceTec.Init(dataFolder);
            HealthCards.Init(dataFolder);

            var config = DefaultConfig();
            settings.GetSection("AppConfig").Bind(config);
            config.DigitalCertificateTrustContracts.Add(Mdl.IssuerTrust());
            config.DigitalCertificateTrustContracts.Add(Mdl.ReaderTrust());

            var app = builder.Build();
            var api = app.MapGroup(BasePath);
            Account.Map(api, config);
            Licenses.Map(api);
            Credentials.Map(api);
            Misc.Map(api);
            Mdl.Map(api);
            FaceTec.Map(api);
            VerifyYou.Map(api, config);
            Renewals.Map(api);
            Wildlife.Map(api);
            HealthCards.Map(app);

            app.Start();

            var url = app.Urls.First().TrimEnd('/')
                .Replace("://0.0.0.0", "://127.0.0.1").Replace("://[::]", "://127.0.0.1").Replace("://+", "://127.0.0.1").Replace("://*", "://127.0.0.1");
            // The app trusts the server's own health-card issuer, at the address it is reached on.
            config.TrustedIssuers[url] = HealthCards.Jwks();
            var appSettings = JsonSerializer.Serialize(new Dictionary<string, string>
            {
                ["ApiUrl"] = url + BasePath,
                ["Environment"] = settings["AppEnvironment"] ?? "Local",
                ["AppCenterApiKey"] = "",
                ["CognexLicenseKey"] = "",
                ["DefaultPublicKey"] = RsaHelper.GetPublicKey(Envelope.DefaultPrivateKey)
            }, new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
            Console.WriteLine("appsettings.json for the app:");
            Console.WriteLine(appSettings);
            var appSettingsPath = settings["appsettings"];
            if (!string.IsNullOrEmpty(appSettingsPath))
            {
                File.WriteAllText(appSettingsPath, appSettings);
                Console.WriteLine($"Wrote {Path.GetFullPath(appSettingsPath)}");
            }
            return app;
        }

        /// <summary>
        /// What GetConfig/SyncAppConfig answer; any member can be set with --AppConfig:Name value.
        /// </summary>
        static ConfigContract DefaultConfig() => new ConfigContract
        {
            AboutUrl = "https://garvirex.example/about",
            HelpUrl = "https://garvirex.example/support",
            ShareTitle = "GarviRex",
            ShareText = "Carry your driver's license on your phone.",
            ShareUrl = "https://garvirex.example/",
            RenewalEligibilityRequirements = "Your license must be within its renewal period and your address must be current.",
            RenewalCertifyConditions = "I certify that the information on my license is current and correct.",
            DuplicateEligibilityRequirements = "Your license must be valid and not expired.",
            DuplicateCertifyConditions = "I certify that my license was lost, stolen or damaged.",
            WildlifeAccountUrl = "https://garvirex.example/wildlife",
            WildlifeCallPhoneNumber = "5550100",
            WildlifeTextToTagNumber = "5550101",
            VerifyYouProCompanies = new List<VerifyYouProCompanyContract>(),
            TrustedIssuers = new(),
            KnownVaccinations = CovidVaccinationHelper.List,
            MdlAllowed = true,
            VRAllowed = true,
            VRRenewalAllowed = true,
            MCOAllowed = true,
            DigitalCertificateTrustContracts = new List<DigitalCertificateTrustContract>(),
            Hotlines = new List<HotlineDto>
            {
                new HotlineDto { Name = "Crisis Line", Description = "Free, confidential support, day and night.", PhoneNumber = "988", TextNumber = "988", Category = HotlineCategories.MentalHealth },
                new HotlineDto { Name = "Office of Motor Vehicles", Description = "Questions about your license.", PhoneNumber = "5550102", Website = "https://garvirex.example/omv", Category = HotlineCategories.DornetoServices }
            },
            ConcealedCarryPermitPhoneNumber = "5550103",
            ConcealedCarryPermitVerifyUrl = "https://garvirex.example/ccp/verify",
            ConcealedCarryPermitRenewalUrl = "https://garvirex.example/ccp/renew"
        };
    }
}
