/*
 * Test license profile that builds on the base defaults and sets a fixed birth date, a name and
 * both the autism and accommodation flags; the overrides give its email, sample number, valid
 * status and document kind.
 */
using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class AutismWithAccommodation : TestLicenseBase
    {
        public AutismWithAccommodation() : base()
        {
            DateOfBirth = new DateTime(1963, 8, 27);
            IsAutism = true;
            // Setting this flag together with IsAutism is what sets this profile apart from
            // Autism, which has the same birth date and document kind.
            IsAccommodation = true;
            FirstName = "PCADSEVEN";
            MiddleName = "DLEHARDSHIP";
            LastName = "TEST";
        }

        public override string EmailAddress => "autism.accommodation@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.AutismWithAccommodation;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "PEDL_H";
    }
}
