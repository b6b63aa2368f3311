/*
 * Test license profile that sets a fixed birth date and a name over the base defaults, and
 * overrides the email, its sample number, valid status and document kind.
 */
using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class RenewalError4 : TestLicenseBase
    {
        public RenewalError4() : base()
        {
            // This is the earliest fixed birth date among the profiles here.
            DateOfBirth = new DateTime(1960, 6, 6);
            FirstName = "ASH";
            MiddleName = "DIGDL";
            LastName = "TEST";
        }

        public override string EmailAddress => "renewal.err4@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.RenewalError4;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "PEDL_H";
    }
}
