// Stand-in for the app's back end: the wildlife licence routes. The seed data (009 TestData) holds
// no wildlife licences or sportsman accounts, so no licence holder has any: the card lookup and
// the account sign-in links answer that none was found.
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Features.Wildlife;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    public static class Wildlife
    {
        static Store Store => Envelope.Store;

        public const string NoWildlifeLicenses = "No RALDEVIA licenses were found for your driver's license.";
        public const string NoWildlifeAccount = "No RALDEVIA account was found for this license.";

        public static void Map(RouteGroupBuilder api)
        {
            api.MapGet("/wildlife/card", Envelope.Handle(Card));
            api.MapPost("/wildlife/dashboard", Envelope.Handle(c => SignInUrl(c, c.Read<WildlifeLoginRequestDto>())));
            api.MapPost("/wildlife/validate-now", Envelope.Handle(c => SignInUrl(c, c.Read<WildlifeLoginRequestDto>())));
        }

        static object Card(Call call)
        {
            var result = new ValidatedQueryResult<WildlifeCardDto>();
            var license = Licenses.LinkedLicense(Store.UserOf(call.Session));
            result.Errors.Add(new ValidationError(null, license == null ? Licenses.NoLicenseFound : NoWildlifeLicenses));
            return result;
        }

        static object SignInUrl(Call call, WildlifeLoginRequestDto dto)
        {
            var license = Licenses.LinkedLicense(Store.UserOf(call.Session));
            if (license == null || dto?.DriversLicenseNumber != license.DriversLicenseNumber)
                return Account.Fail<string>(nameof(dto.DriversLicenseNumber), Licenses.NoLicenseFound);
            return Account.Fail<string>(nameof(dto.SportsmanId), NoWildlifeAccount);
        }
    }
}
