using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    /// <summary>
    /// The birth date is set relative to today, so the holder always stays under 21.
    /// </summary>
    public class DriversLicenseValidUnder21 : TestLicenseBase
    {
        public DriversLicenseValidUnder21() : base()
        {
            DateOfBirth = DateTime.Today.AddYears(-20);
        }

        public override string EmailAddress => "dl.valid.under21@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.ValidUnder21;
        public override string PersonalStatus => PersonalStatuses.Valid;
        /// <summary>
        /// The document kind is a _V variant, unlike the _H used by the over-21 samples.
        /// </summary>
        public override string LicenseDocumentKind => "PEDL_V";
    }
}
