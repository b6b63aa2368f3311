/*
 * A license restriction: text, code, begin and end dates.
 */
using System;

namespace GarviRex.Common.Features.Licenses
{
    public class LicenseRestrictionContract
    {
        public string Text { get; set; }
        public string Code { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
