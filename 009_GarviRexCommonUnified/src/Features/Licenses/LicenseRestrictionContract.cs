using System;

namespace GarviRex.Common.Unified.Features.Licenses
{
    public class LicenseRestrictionContract
    {
        /// <summary>
        /// This is an optional element. Normally the field will be empty.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// The value will be a valid License Endorsement Code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// The begin date is an optional element. When not specified "1900-01-01" is returned as the date.
        /// </summary>
        public DateTime BeginDate { get; set; }

        /// <summary>
        /// The end date is an optional element. When not specified "1900-01-01" is returned as the date.
        /// </summary>
        public DateTime EndDate { get; set; }
    }
}
