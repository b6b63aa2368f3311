/*
 * Describes a commercial lookup by driver licence and audit number, with a list of requested
 * scopes that an extension method searches.
 */
using System.Linq;
using System;
using System.Collections.Generic;

namespace GarviRex.Common.Features.Commercial
{
    public class CommercialRetrieveRequestDto
    {
        public string DriverLicenseNumber { get; set; }
        public string DriverLicenseState { get; set; }
        public string AuditNumber { get; set; }
        public List<string> Scopes { get; set; }

    }

    public static class CommercialRetrieveRequestDtoExtensions
    {
        /// <summary>
        /// Only the stored scopes are upper-cased, so pass the scope in upper case: a stored
        /// "basic" matches "BASIC" but not "basic". A null Scopes list makes the call throw.
        /// </summary>
        public static bool ContainsScope(this CommercialRetrieveRequestDto dto, string scope)
        {
            return dto.Scopes.Any(x => x.ToUpper() == scope);
        }
    }
}
