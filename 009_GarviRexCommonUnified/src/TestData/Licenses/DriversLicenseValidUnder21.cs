using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    /// <summary>
    /// A fixed birth date is used, so the holder's age increases as the clock advances.
    /// </summary>
    public class DriversLicenseValidUnder21 : TestLicenseBase
    {
        public DriversLicenseValidUnder21() : base()
        {
            DateOfBirth = new DateTime(2004, 10, 12);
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
