/*
 * Test license profile with no constructor, so it keeps every base default and overrides only the
 * email, its sample number, valid status and document kind.
 */
using GarviRex.Common.Unified.TestData;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class SampleUserTestResultsExpired : TestLicenseBase
    {
        public override string EmailAddress => "sample.user.test.results.expired@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.SampleUserTestResultsExpired;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "PEDL_H";
    }
}
