/*
 * Test license profile that keeps the base defaults except for class I, and overrides the email,
 * sample number, valid status and a PEID_H document kind.
 */
using GarviRex.Common.Unified.TestData;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class StateIdValidOver21 : TestLicenseBase
    {
        public StateIdValidOver21() : base()
        {
            LicenseClass = "I";
        }

        public override string EmailAddress => "id.valid.over21@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.StateIdValidOver21;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "PEID_H";
    }
}
