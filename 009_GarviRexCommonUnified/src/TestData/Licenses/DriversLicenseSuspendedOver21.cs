/*
 * Test license profile with no constructor, so every field keeps the base defaults; only the
 * email, sample number, suspended status and document kind are overridden.
 */
using GarviRex.Common.Unified.TestData;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class DriversLicenseSuspendedOver21 : TestLicenseBase
    {
        public override string EmailAddress => "dl.suspended.over21@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.SuspendedOver21;
        public override string PersonalStatus => PersonalStatuses.Suspended;
        public override string LicenseDocumentKind => "PEDL_H";
    }
}
