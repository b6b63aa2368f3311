// Stand-in for the app's back end: licence renewals and duplicates, and vehicle registration
// renewals. Eligibility and fees are worked out from the linked licence (or registration) and its
// expiry date. Payment is a billing service this server does not have: it hands out no payment
// page, so no order is ever paid.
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
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    public static class Renewals
    {
        static Store Store => Envelope.Store;

        public const string PaymentUnavailable = "Online payment is not available at this time. Please visit an office to complete your order.";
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
            api.MapPost("/renewal/purchase", Envelope.Handle(c => Purchase(c, c.Query("type"))));

            api.MapPost("/credential/renewal/eligibility/{type}/{id}", Envelope.Handle(c => Account.Ok(RegistrationEligibility(c))));
            api.MapPost("/credential/renewal/payment-token/{type}/{id}", Envelope.Handle(RegistrationPaymentToken));
            api.MapPost("/credential/renewal/purchase/{type}/{id}", Envelope.Handle(RegistrationPurchase));
        }

        static bool IsTrue(string value) => bool.TryParse(value, out var b) && b;

        static ValidatedQueryResult<RenewalEligibilityContract> Eligibility(Call call, bool duplicate)
        {
            var result = new ValidatedQueryResult<RenewalEligibilityContract>();
            var license = Licenses.LinkedLicense(Store.UserOf(call.Session));
            if (license == null)
            {
                result.Errors.Add(new ValidationError(null, Licenses.NoLicenseFound));
                return result;
            }

            var expires = license.LicenseDocument?.ExpirationDate.Date ?? DateTime.MinValue;
            var daysLeft = (expires - DateTime.Today).TotalDays;
            var expired = daysLeft < 0;
            var renewable = daysLeft <= RenewalWindowDays && daysLeft >= -LateRenewalDays;
            var hasMotorcycle = license.LicenseClass == "M" || license.LicenseEndorsements?.Any(e => e.Code == "M") == true;

            string error = null;
            if (LicenseStatusHelper.IsSuspended(license.PersonalStatus))
                error = "Your license is suspended and can't be renewed or duplicated online. Please contact the Office of Motor Vehicles.";
            else if (duplicate && (expired || !LicenseStatusHelper.IsValid(license.PersonalStatus)))
                error = "Only a valid license that has not expired can be duplicated online.";
            else if (!duplicate && daysLeft > RenewalWindowDays)
                error = $"Your license can be renewed online from {expires.AddDays(-RenewalWindowDays):MM/dd/yyyy}.";
            else if (!duplicate && !renewable)
                error = "Your license expired more than a year ago and must be renewed at an office.";

            result.Result = new RenewalEligibilityContract
            {
                ErrorMessage = error,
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
        /// An eligible order would get a payment page here; there is no billing service, so none.
        /// </summary>
        static object PaymentToken(Call call, RequestPaymentTokenDto dto)
        {
            var eligibility = Eligibility(call, dto?.IsDuplicateLicense ?? false);
            var result = new ValidatedQueryResult<PaymentTokenContract>();
            if (eligibility.HasErrors || eligibility.Result.HasError)
                result.Errors.Add(new ValidationError(null, eligibility.Result?.ErrorMessage ?? eligibility.Errors.First().ErrorMessage));
            else
                result.Errors.Add(new ValidationError(null, PaymentUnavailable));
            return result;
        }

        static object Purchase(Call call, string type)
        {
            Console.WriteLine($"Purchase of a {type} renewal reported by {call.Session.Email}: no payment on file");
            return Account.Fail(null, NotPaid);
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
                && daysLeft <= VehicleRegistrationValidationRules.DaysFromExpiration;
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
            return Account.Fail<PaymentTokenContract>(null, eligibility.IsEligible ? PaymentUnavailable : "This registration is not eligible for online renewal.");
        }

        static object RegistrationPurchase(Call call)
        {
            Console.WriteLine($"Purchase of registration renewal {call.Route("id")} reported by {call.Session.Email}: no payment on file");
            return new CommandResultBase<bool> { Result = false, Errors = new List<ValidationError> { new ValidationError(null, NotPaid) } };
        }
    }
}
