/*
 * A license endorsement code with its begin and end dates.
 */
using System;

namespace GarviRex.Common.Features.Licenses
{
    public class LicenseEndorsementContract
    {
        public string Code { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
