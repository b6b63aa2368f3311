/*
 * Test license profile that sets a fixed birth date, the sex offender flag and a name over the
 * base defaults, and overrides the email, sample number, valid status and document kind.
 */
using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class Offender : TestLicenseBase
    {
        public Offender() : base()
        {
            DateOfBirth = new DateTime(1963, 8, 27);
            IsSexOffender = true;
            FirstName = "ANOTHERNAME";
            MiddleName = "CHANGE TOADD POI";
            LastName = "TESTER";
        }

        public override string EmailAddress => "offender@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.Offender;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "PEDL_H";
    }
}
