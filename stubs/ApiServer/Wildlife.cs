// Stand-in for the app's back end: the wildlife licence routes. 009 TestData holds no wildlife
// licences or sportsman accounts, so this server seeds one customer, the holder of the
// StateIdValidOver21 sample licence, with this season's licences, a certification and tags; the
// card and the licensing site's sign-in links are answered from the user's linked licence, and a
// holder without wildlife licences is told none was found.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Features.Wildlife;
using GarviRex.Common.Unified.TestData;
using GarviRex.Common.Unified.TestData.Licenses;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    public static class Wildlife
    {
        static Store Store => Envelope.Store;

        public const string NoWildlifeLicenses = "No RALDEVIA licenses were found for your driver's license.";
        public const string NoWildlifeAccount = "No RALDEVIA account was found for this license.";

        /// <summary>The licensing site the sign-in links open (the app's config names the same, WildlifeAccountUrl).</summary>
        const string SiteUrl = "https://garvirex.example/wildlife";

        public static void Map(RouteGroupBuilder api)
        {
            api.MapGet("/wildlife/card", Envelope.Handle(Card));
            api.MapPost("/wildlife/dashboard", Envelope.Handle(c => SignInUrl(c, c.Read<WildlifeLoginRequestDto>(), "dashboard")));
            api.MapPost("/wildlife/validate-now", Envelope.Handle(c => SignInUrl(c, c.Read<WildlifeLoginRequestDto>(), "validate-tags")));
        }

        static object Card(Call call)
        {
            var result = new ValidatedQueryResult<WildlifeCardDto>();
            var license = Licenses.LinkedLicense(Store.UserOf(call.Session));
            result.Result = CardOf(license);
            if (result.Result == null)
                result.Errors.Add(new ValidationError(null, license == null ? Licenses.NoLicenseFound : NoWildlifeLicenses));
            return result;
        }

        /// <summary>
        /// A one-time sign-in link to the licensing site's page (the account's dashboard or tag
        /// validation) for the customer of the linked licence.
        /// </summary>
        static object SignInUrl(Call call, WildlifeLoginRequestDto dto, string page)
        {
            var license = Licenses.LinkedLicense(Store.UserOf(call.Session));
            if (license == null || dto?.DriversLicenseNumber != license.DriversLicenseNumber)
                return Account.Fail<string>(nameof(dto.DriversLicenseNumber), Licenses.NoLicenseFound);
            var card = CardOf(license);
            if (card == null || card.CustomerId != dto.CustomerId || card.SportsmanId != dto.SportsmanId)
                return Account.Fail<string>(nameof(dto.SportsmanId), NoWildlifeAccount);
            return Account.Ok($"{SiteUrl}/{page}?customer={card.CustomerId}&token={Convert.ToHexString(RandomNumberGenerator.GetBytes(16))}");
        }

        /// <summary>
        /// The wildlife customer on file for a licence: only the seeded holder has one. Licences
        /// and tags run for the licence year, June 1 to May 31.
        /// </summary>
        static WildlifeCardDto CardOf(TestLicenseBase license)
        {
            if (license?.DriversLicenseNumber != SampleLicenseNumbers.StateIdValidOver21)
                return null;
            var today = DateTime.Today;
            var start = new DateTimeOffset(today.Month >= 6 ? today.Year : today.Year - 1, 6, 1, 0, 0, 0, TimeSpan.Zero);
            var end = start.AddYears(1).AddDays(-1);
            // Licences are a resident's, for the year; a certification doesn't run out.
            WildlifeCredentialDto Credential(WildlifeCredentialType type, string name, string number, string status = "Active")
                => new WildlifeCredentialDto
                {
                    Type = type, Name = name, Number = number, Status = status, StartDate = start,
                    State = type == WildlifeCredentialType.Product ? "Resident" : null,
                    EndDate = type == WildlifeCredentialType.Certification ? null : end
                };
            return new WildlifeCardDto
            {
                CustomerId = 40217,
                SportsmanId = "2100040217",
                FirstName = license.FirstName,
                MiddleName = license.MiddleName,
                LastName = license.LastName,
                BirthDate = license.DateOfBirth,
                HasDuckStamp = true,
                HunterCertification = "HE0040217",
                Categories = new List<WildlifeCategoryDto>
                {
                    new WildlifeCategoryDto
                    {
                        Name = "Licenses",
                        Credentials = new List<WildlifeCredentialDto>
                        {
                            Credential(WildlifeCredentialType.Product, "Basic Hunting", "H-40217-01"),
                            Credential(WildlifeCredentialType.Product, "Basic Fishing", "F-40217-01"),
                            Credential(WildlifeCredentialType.Product, "Big Game", "H-40217-02")
                        }
                    },
                    new WildlifeCategoryDto
                    {
                        Name = "Certifications",
                        Credentials = new List<WildlifeCredentialDto> { Credential(WildlifeCredentialType.Certification, "Hunter Education", "HE0040217") }
                    },
                    new WildlifeCategoryDto
                    {
                        Name = "Tags",
                        Credentials = new List<WildlifeCredentialDto>
                        {
                            Credential(WildlifeCredentialType.Tag, "Deer Tag", "D0040217-1", "Unused"),
                            Credential(WildlifeCredentialType.Tag, "Turkey Tag", "T0040217-1", "Unused")
                        }
                    }
                }
            };
        }
    }
}
