using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    /// <summary>
    /// This is a state ID with a birth date set relative to today, so the holder stays under 21
    /// as the clock advances.
    /// </summary>
    public class StateIdValidUnder21 : TestLicenseBase
    {
        public StateIdValidUnder21() : base()
        {
            LicenseClass = "I";
            DateOfBirth = DateTime.Today.AddYears(-21).AddDays(1);
        }

        public override string EmailAddress => "id.valid.under21@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.StateIdValidUnder21;
        public override string PersonalStatus => PersonalStatuses.Valid;
        /// <summary>
        /// PEID_V is the under-21 counterpart of PEID_H.
        /// </summary>
        public override string LicenseDocumentKind => "PEID_V";
    }
}
