/*
 * Test license profile whose constructor sets a fixed birth date, turns on the autism flag and
 * sets a name over the base defaults. The overrides supply the email, sample number, valid status
 * and document kind.
 */
using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class Autism : TestLicenseBase
    {
        public Autism() : base()
        {
            DateOfBirth = new DateTime(1963, 8, 27);
            IsAutism = true;
            FirstName = "PCADSIX";
            MiddleName = "DLE";
            LastName = "NAME";
        }

        public override string EmailAddress => "autism@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.Autism;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "PEDL_H";
    }
}
