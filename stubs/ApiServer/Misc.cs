// Stand-in for the app's back end: support forms, usage logs, organ donor and facial match status.
using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Features.OrganDonor;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    public static class Misc
    {
        static Store Store => Envelope.Store;

        public static void Map(RouteGroupBuilder api)
        {
            api.MapPost("/medical/health-card-assistance", Envelope.Handle(c => ToSupport(c, "health card assistance")));
            api.MapPost("/support/vehicle-registration-assistance", Envelope.Handle(c => ToSupport(c, "vehicle registration assistance")));
            api.MapPost("/verify-you/smart-health-card", Envelope.Handle(c => Logged(c, "SMART Health Card scan", new CommandResultBase())));
            api.MapPost("/license/log-usage", Envelope.Handle(c => Logged(c, "mDL usage", Account.Ok(true))));
            api.MapGet("/license/facial-match-status", Envelope.Handle(c => Account.Ok(Store.UserOf(c.Session).FacialMatchPassed)));
            api.MapGet("/organ-donor/status", Envelope.Handle(OrganDonorStatus));
            api.MapPost("/organ-donor/site-url", Envelope.Handle(OrganDonorSiteUrl));
        }

        /// <summary>
        /// The short text fields of a JSON body, for the console (photos and other long values are
        /// left out).
        /// </summary>
        static string Summary(Call call)
        {
            if (call.Body == null || call.Body.Length == 0)
                return "";
            using var json = JsonDocument.Parse(call.Body);
            if (json.RootElement.ValueKind != JsonValueKind.Object)
                return json.RootElement.ToString();
            return string.Join(", ", json.RootElement.EnumerateObject()
                .Where(p => p.Value.ValueKind != JsonValueKind.Null && p.Value.ToString().Length <= 80)
                .Select(p => p.Name + "=" + p.Value));
        }

        static object ToSupport(Call call, string subject)
        {
            Store.Mail("support", $"{subject} from {call.Session.Email}: {Summary(call)}");
            return new CommandResultBase();
        }

        static object Logged(Call call, string what, object answer)
        {
            Console.WriteLine($"{what} logged for {call.Session.Email}: {Summary(call)}");
            return answer;
        }

        /// <summary>
        /// The registry entry follows the donor flag of the user's licence.
        /// </summary>
        static object OrganDonorStatus(Call call)
        {
            var license = Licenses.LinkedLicense(Store.UserOf(call.Session));
            var result = new ValidatedQueryResult<OrganDonorStatusContract>();
            if (license == null)
            {
                result.Errors.Add(new ValidationError(null, Licenses.NoLicenseFound));
                return result;
            }
            result.Result = new OrganDonorStatusContract
            {
                IsFound = license.IsOrganDonor,
                IsClaimed = license.IsOrganDonor,
                Description = license.IsOrganDonor ? "You are registered as an organ donor." : "You are not registered as an organ donor."
            };
            return result;
        }

        /// <summary>
        /// A bare string answer (the app reads it as text, not JSON).
        /// </summary>
        static object OrganDonorSiteUrl(Call call)
        {
            var status = call.Read<OrganDonorStatusContract>();
            var url = (status?.IsFound ?? false) ? "https://garvirex.example/organ-donor/manage" : "https://garvirex.example/organ-donor/register";
            return new RawContent { Data = Encoding.UTF8.GetBytes(url), ContentType = "text/plain; charset=utf-8" };
        }
    }
}
