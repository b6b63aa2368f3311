/*
 * Test license profile that sets only a fixed birth date over the base defaults, and overrides the
 * email, sample number, valid status and a TPDL_V document kind.
 */
using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class TemporaryInstructionalPermit : TestLicenseBase
    {
        public TemporaryInstructionalPermit() : base()
        {
            // The date is fixed, so the holder's age goes up as time passes, unlike the profiles
            // that derive their birth date from today.
            DateOfBirth = new DateTime(2007, 10, 12);
        }

        public override string EmailAddress => "tip@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.TemporaryInstructionalPermit;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "TPDL_V";
    }
}
