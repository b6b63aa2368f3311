/*
 * Decides whether cached credentials need refreshing. Each type has a cache lifetime in the table,
 * and a row is stale once its last update plus that lifetime has passed. A row with no data counts
 * as incomplete. The list overload reports stale when there are no rows or when any single row is
 * stale.
 */
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Common.Unified.Features.Credentials;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Forms.Credentials.Helpers
{
    public static class CredentialCacheExtensions
    {
        public static Dictionary<CredentialType, TimeSpan> CacheExpirationTimespans = new Dictionary<CredentialType, TimeSpan>
        {
            { default(CredentialType), TimeSpan.FromDays(1) },
            { CredentialType.LAHealthCard, TimeSpan.FromDays(1) },
            { CredentialType.LAVehicleRegistrationCertificate, TimeSpan.FromHours(6) },
            { CredentialType.LAMedicaidCard, TimeSpan.FromHours(1) },
            { CredentialType.LAmDL, TimeSpan.FromDays(1) }
        };

        /// <summary>
        /// Parses case-insensitively; anything unparseable, including null, maps to the default,
        /// Ownership.Self.
        /// </summary>
        public static Ownership GetOwnership(this string str)
        {
            return Enum.TryParse(str, true, out Ownership result) ? result : default;
        }

        public static bool IsExpired(this CredentialCacheModel model)
        {
            // With the 6-hour lifetime, a vehicle registration updated at 10:00 UTC is expired
            // from exactly 16:00 UTC on, since the comparison is inclusive.
            return DateTimeOffset.UtcNow >= model.LastUpdatedDateUtc.Add(GetCacheExpirationTimespan(model.Type));
        }

        public static bool IsMissingDetails(this CredentialCacheModel model)
        {
            return string.IsNullOrEmpty(model.Data);
        }

        public static bool IsExpiredOrMissingDetails(this CredentialCacheModel model)
        {
            // Concealed carry permits are never reported stale or incomplete, so they never reach
            // the lifetime lookup.
            if (model.Type == CredentialType.LAConcealedCarryPermit)
            {
                return false;
            }

            return model.IsExpired() || model.IsMissingDetails();
        }

        public static bool IsExpiredOrMissingDetails(this List<CredentialCacheModel> models)
        {
            if (models == null || !models.Any())
            {
                return true;
            }

            return models.Any(x => x.IsExpiredOrMissingDetails());
        }

        public static TimeSpan GetCacheExpirationTimespan(CredentialType type)
        {
            if (!CacheExpirationTimespans.ContainsKey(type))
            {
                // A type without an entry throws rather than getting a fallback lifetime.
                throw new NotImplementedException($"{nameof(CacheExpirationTimespans)} does not contain a key for type {type}");
            }

            return CacheExpirationTimespans[type];
        }
    }
}
