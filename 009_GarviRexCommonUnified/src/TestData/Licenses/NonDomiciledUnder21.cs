/*
 * Test license profile whose constructor sets a birth date relative to the current clock, class C,
 * the non-domiciled flag and a name, and overrides the email, sample number, valid status and a
 * CODL_V document kind.
 */
using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class NonDomiciledUnder21 : TestLicenseBase
    {
        public NonDomiciledUnder21() : base()
        {
            // DateTime.Now keeps the time of day, so the holder turns 18 at the moment of
            // construction; each new instance recomputes the date and stays 18.
            DateOfBirth = DateTime.Now.AddYears(-18);
            LicenseClass = "C";
            IsNonDomiciled = true;
            FirstName = "HARDSHIP";
            MiddleName = "SO";
            LastName = "TESTER";
        }

        public override string EmailAddress => "nondomiciledunder21@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.NonDomiciledUnder21;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "CODL_V";
    }
}
