/*
 * Test license profile with no constructor that keeps every base default and overrides only the
 * email, its sample number, valid status and document kind.
 */
using GarviRex.Common.Unified.TestData;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class SampleUserVaccinated : TestLicenseBase
    {
        public override string EmailAddress => "sample.user.vaccinated@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.SampleUserVaccinated;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "PEDL_H";
    }
}
