/*
 * Test license profile that sets a fixed birth date, the veteran flag and a name over the base
 * defaults, and overrides the email, sample number, valid status and document kind.
 */
using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class Veteran : TestLicenseBase
    {
        public Veteran() : base()
        {
            DateOfBirth = new DateTime(1963, 8, 27);
            IsVeteran = true;
            FirstName = "DEDEN";
            MiddleName = "GONE";
            LastName = "TESTONE";
        }

        public override string EmailAddress => "veteran@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.Veteran;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "PEDL_H";
    }
}
