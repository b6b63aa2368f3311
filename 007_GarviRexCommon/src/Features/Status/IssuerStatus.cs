/*
 * Groups named status results under an issuer name; StatusResults stays null until it is assigned.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Features.Status
{
    public class IssuerStatus
    {
        public string IssuerName { get; set; }
        public List<StatusResult> StatusResults { get; set; }
    }
}
