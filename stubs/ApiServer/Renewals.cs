// Stand-in for the app's back end: licence renewals and duplicates, and vehicle registration
// renewals. Eligibility and fees are worked out from the linked licence (or registration) and its
// expiry date. Payment is a billing service's web page, which this server stands in for with a
// plain page of its own on 127.0.0.1: a payment token opens an order and answers that page's URL;
// the page declines every payment and links back to the app's cancel URL. Only an order that a
// test's own call in this process marked paid (Order.IsPaid) redirects to the app's success URL,
// and only such an order is recorded by the purchase routes.
using System;
using System.Collections.Generic;
using System.Linq;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Renewals;
using GarviRex.Common.Unified.Features.SelriVex.Constants;
using GarviRex.Common.Unified.Features.SelriVex.Helpers;
using GarviRex.Common.Unified.Helpers;
using GarviRex.Common.Unified.TestData;
using GarviRex.Common.Unified.TestData.VehicleRegistrations;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    public static class Renewals
    {
        static Store Store => Envelope.Store;

        public const string NotPaid = "No payment was received for this order.";

        /// <summary>A licence can be renewed online from this many days before it expires...</summary>
        const int RenewalWindowDays = 180;
        /// <summary>...until this many days after.</summary>
        const int LateRenewalDays = 365;

        // The fee schedule.
        const decimal LicenseFee = 32.25m;
        const decimal DuplicateFee = 18.50m;
        const decimal MotorcycleFee = 8.00m;
        const decimal LateFee = 5.00m;
        const decimal CajunFee = 2.00m;
        public const decimal ConvenienceFee = 3.50m;
        public const decimal RegistrationFee = 40.00m;
        public const decimal RegistrationPenaltyFee = 10.00m;

        public static void Map(RouteGroupBuilder api)
        {
            api.MapGet("/renewal/latest", Envelope.Handle(c => Eligibility(c, IsTrue(c.Query("isDuplicateLicense")))));
            api.MapPost("/renewal/token", Envelope.Handle(c => PaymentToken(c, c.Read<RequestPaymentTokenDto>())));
            api.MapPost("/renewal/purchase", Envelope.Handle(Purchase));

            api.MapPost("/credential/renewal/eligibility/{type}/{id}", Envelope.Handle(c => Account.Ok(RegistrationEligibility(c))));
            api.MapPost("/credential/renewal/payment-token/{type}/{id}", Envelope.Handle(RegistrationPaymentToken));
            api.MapPost("/credential/renewal/purchase/{type}/{id}", Envelope.Handle(RegistrationPurchase));

            // The payment stand-in page, a plain web page the app opens in its WebView.
            api.MapGet("/payment/{token}", PaymentPage);
            api.MapGet("/payment/{token}/{outcome}", () => Results.Content("<html><body><p>You can return to GarviRex.</p></body></html>", "text/html"));
        }

        static bool IsTrue(string value) => bool.TryParse(value, out var b) && b;

        static ValidatedQueryResult<RenewalEligibilityContract> Eligibility(Call call, bool duplicate)
        {
            var result = new ValidatedQueryResult<RenewalEligibilityContract>();
            var license = Licenses.LinkedLicense(Store.UserOf(call.Session));
            if (license == null)
            {
                result.Errors.Add(new ValidationError(nameof(RenewalEligibilityContract.DriversLicenseNumber), Licenses.NoLicenseFound));
                return result;
            }

            var expires = license.LicenseDocument?.ExpirationDate.Date ?? DateTime.MinValue;
            var daysLeft = (expires - DateTime.Today).TotalDays;
            var expired = daysLeft < 0;
            var renewable = daysLeft <= RenewalWindowDays && daysLeft >= -LateRenewalDays;
            var hasMotorcycle = license.LicenseClass == "M" || license.LicenseEndorsements?.Any(e => e.Code == "M") == true;

            result.Result = new RenewalEligibilityContract
            {
                ErrorMessage = Ineligibility(Store.UserOf(call.Session), license, duplicate),
                DriversLicenseNumber = license.DriversLicenseNumber,
                IsDuplicate = duplicate,
                IsDuplicateEligibleForRenewal = duplicate && renewable,
                LicenseFee = duplicate ? DuplicateFee : LicenseFee,
                MotorcycleFee = !duplicate && hasMotorcycle ? MotorcycleFee : null,
                LateFee = !duplicate && expired ? LateFee : null,
                CajunFee = license.IsCajun ? CajunFee : null,
                ConvenienceFee = ConvenienceFee,
                LicenseClass = license.LicenseClass,
                DateOfBirth = license.DateOfBirth,
                ExpirationDate = license.LicenseDocument?.ExpirationDate,
                Address = license.AddressLine1,
                Address2 = license.AddressLine2,
                City = license.City,
                State = license.State,
                ZipCode = license.ZipCode,
                Name = $"{license.FirstName} {license.MiddleName} {license.LastName} {license.Suffix}".Replace("  ", " ").Trim()
            };
            return result;
        }

        /// <summary>
        /// Why the licence can't be renewed (or duplicated) online, or null when it can; GET
        /// license answers IsEligibleForRenewal from the same.
        /// </summary>
        public static string Ineligibility(User user, TestLicenseBase license, bool duplicate)
        {
            var expires = license.LicenseDocument?.ExpirationDate.Date ?? DateTime.MinValue;
            var daysLeft = (expires - DateTime.Today).TotalDays;
            var renewable = daysLeft <= RenewalWindowDays && daysLeft >= -LateRenewalDays;
            if (LicenseStatusHelper.IsSuspended(license.PersonalStatus))
                return "Your license is suspended and can't be renewed or duplicated online. Please contact the Office of Motor Vehicles.";
            if (duplicate && (daysLeft < 0 || !LicenseStatusHelper.IsValid(license.PersonalStatus)))
                return "Only a valid license that has not expired can be duplicated online.";
            if (!duplicate && IsRenewalPending(user, license))
                return "A renewal of your license is already being processed.";
            if (!duplicate && daysLeft > RenewalWindowDays)
                return $"Your license can be renewed online from {expires.AddDays(-RenewalWindowDays):MM/dd/yyyy}.";
            if (!duplicate && !renewable)
                return "Your license expired more than a year ago and must be renewed at an office.";
            return null;
        }

        /// <summary>Whether a paid renewal of this licence has been recorded.</summary>
        public static bool IsRenewalPending(User user, TestLicenseBase license)
            => user.Orders.Any(o => o.Kind == "renewal" && o.ReferenceId == license.DriversLicenseNumber && o.PurchasedUtc != null);

        /// <summary>Whether a paid renewal of this registration has been recorded.</summary>
        public static bool IsRenewalPending(User user, TestVehicleRegistrationBase registration)
            => user.Orders.Any(o => o.Kind == "registration" && o.ReferenceId == registration.ReferenceId.ToString() && o.PurchasedUtc != null);

        /// <summary>
        /// Opens an order and answers the URL of the payment page for it.
        /// </summary>
        static PaymentTokenContract NewOrder(Call call, string kind, string referenceId, decimal total)
        {
            var order = new Order
            {
                Token = Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(16)),
                Kind = kind,
                ReferenceId = referenceId,
                Total = total,
                CreatedUtc = DateTime.UtcNow
            };
            lock (Store.Lock)
                Store.UserOf(call.Session).Orders.Add(order);
            Store.Save();
            Console.WriteLine($"Order {order.Token}: {kind} {referenceId} of {call.Session.Email}, {total:0.00}");
            var request = call.Http.Request;
            return new PaymentTokenContract { Url = $"{request.Scheme}://{request.Host}{Program.BasePath}/payment/{order.Token}" };
        }

        static object PaymentToken(Call call, RequestPaymentTokenDto dto)
        {
            var duplicate = dto?.IsDuplicateLicense ?? false;
            var eligibility = Eligibility(call, duplicate);
            var result = new ValidatedQueryResult<PaymentTokenContract>();
            if (eligibility.HasErrors || eligibility.Result.HasError)
                result.Errors.Add(new ValidationError(nameof(RenewalEligibilityContract.DriversLicenseNumber), eligibility.Result?.ErrorMessage ?? eligibility.Errors.First().ErrorMessage));
            else
                result.Result = NewOrder(call, duplicate ? "duplicate" : "renewal", eligibility.Result.DriversLicenseNumber, eligibility.Result.Total);
            return result;
        }

        /// <summary>
        /// The payment page: it declines the payment and links back to the app's cancel URL; an
        /// order marked paid redirects to the app's success URL.
        /// </summary>
        static IResult PaymentPage(HttpContext http, string token)
        {
            Order order;
            lock (Store.Lock)
                order = Store.Users.SelectMany(u => u.Orders).FirstOrDefault(o => o.Token == token);
            if (order == null)
                return Results.NotFound();
            var url = $"{http.Request.Scheme}://{http.Request.Host}{Program.BasePath}/payment/{token}";
            if (order.IsPaid)
                return Results.Redirect(url + "/garvirex-successful-payment");
            return Results.Content(
                $"<html><head><title>Payment</title></head><body><h1>Payment declined</h1>" +
                $"<p>Order {token}: {order.Kind} {order.ReferenceId}, {order.Total:0.00}. The payment was declined.</p>" +
                $"<a href=\"{url}/garvirex-cancel-payment\">Return to GarviRex</a></body></html>", "text/html");
        }

        /// <summary>
        /// Records the user's paid order of the kind, the latest one not yet recorded; null when
        /// there is none.
        /// </summary>
        static Order RecordPaidOrder(Call call, Func<Order, bool> kind, Action<User, Order> recording = null)
        {
            var user = Store.UserOf(call.Session);
            Order order;
            lock (Store.Lock)
                order = user.Orders.LastOrDefault(o => kind(o) && o.IsPaid && o.PurchasedUtc == null);
            if (order == null)
            {
                Console.WriteLine($"Purchase reported by {call.Session.Email}: no payment on file");
                return null;
            }
            recording?.Invoke(user, order);
            order.PurchasedUtc = DateTime.UtcNow;
            Store.Save();
            Console.WriteLine($"Recorded the paid order {order.Token} ({order.Kind} {order.ReferenceId}) of {call.Session.Email}");
            return order;
        }

        static object Purchase(Call call)
        {
            // a duplicate's new card is issued as its purchase is recorded
            if (RecordPaidOrder(call, o => o.Kind != "registration", (user, order) => { if (order.Kind == "duplicate") Licenses.IssueCard(user, order); }) == null)
                return Account.Fail(null, NotPaid);
            return new CommandResultBase();
        }

        /// <summary>
        /// The user's registration named by the route, with its renewal fees from its expiry date.
        /// </summary>
        static CredentialRenewalEligibilityDto RegistrationEligibility(Call call)
        {
            var result = new CredentialRenewalEligibilityDto { Elements = new List<CredentialDataElementDto>() };
            if (!Guid.TryParse(call.Route("id"), out var id) || call.Route("type") is not { } type
                || !Enum.TryParse<CredentialType>(type, true, out var credentialType) || credentialType != CredentialType.LAVehicleRegistrationCertificate)
                return result;
            var user = Store.UserOf(call.Session);
            var registration = Credentials.Registration(id);
            if (registration == null || user.Credentials.All(c => c.Id != id || c.Removed) || Credentials.Check(registration, user) != SearchVehicleRegistrationResponseType.Found)
                return result;

            var expires = registration.ExpirationDate?.Date ?? DateTime.Today;
            var daysLeft = VehicleRegistrationValidation.GetDaysUntilExpiration(expires);
            result.IsEligible = VehicleRegistrationValidation.IsEligibleForRenewal(registration.Description?.Weight, registration.Flags)
                && daysLeft <= VehicleRegistrationValidationRules.DaysFromExpiration && !IsRenewalPending(user, registration);
            if (!result.IsEligible)
                return result;

            var penalty = daysLeft < 0 ? RegistrationPenaltyFee : 0m;
            result.SubTotal = RegistrationFee + penalty;
            result.ConvenienceFee = ConvenienceFee;
            result.Total = result.SubTotal + result.ConvenienceFee;
            void Add(string name, object value, CredentialDataElementType elementType = CredentialDataElementType.String)
            {
                if (value != null)
                    result.Elements.Add(new CredentialDataElementDto(name, value, elementType));
            }
            Add("RenewalIdentificationNumber", registration.ReferenceId.ToString("N").Substring(0, 10).ToUpperInvariant());
            Add("NewExpirationDate", (daysLeft < 0 ? DateTime.Today : expires).AddYears(2).ToString("yyyy-MM-dd"), CredentialDataElementType.Date);
            Add("RenewalFee", RegistrationFee);
            Add("PenaltyFee", penalty == 0 ? null : (object)penalty);
            Add("ConvenienceFee", ConvenienceFee);
            Add("MailingName", registration.OwnerName);
            Add("MailingStreet", registration.Address?.Street);
            Add("MailingCity", registration.Address?.City);
            Add("MailingState", registration.Address?.State);
            Add("MailingZipCode", registration.Address?.ZipCode);
            return result;
        }

        static object RegistrationPaymentToken(Call call)
        {
            var eligibility = RegistrationEligibility(call);
            if (!eligibility.IsEligible)
                return Account.Fail<PaymentTokenContract>("id", "This registration is not eligible for online renewal.");
            return Account.Ok(NewOrder(call, "registration", call.Route("id"), eligibility.Total));
        }

        static object RegistrationPurchase(Call call)
        {
            if (RecordPaidOrder(call, o => o.Kind == "registration" && o.ReferenceId == call.Route("id")) == null)
                return new CommandResultBase<bool> { Result = false, Errors = new List<ValidationError> { new ValidationError(null, NotPaid) } };
            return Account.Ok(true);
        }
    }
}
