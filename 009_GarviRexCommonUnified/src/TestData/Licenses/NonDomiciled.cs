/*
 * Test license profile that sets a fixed birth date, class C, the non-domiciled flag and a name
 * over the base defaults, and overrides the email, sample number, valid status and a CODL_H
 * document kind.
 */
using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class NonDomiciled : TestLicenseBase
    {
        public NonDomiciled() : base()
        {
            DateOfBirth = new DateTime(1963, 8, 27);
            // Class C is the same here as in NonDomiciledUnder21; the two profiles differ in birth
            // date, name and document kind.
            LicenseClass = "C";
            IsNonDomiciled = true;
            FirstName = "CEEDL";
            MiddleName = "PERMIT";
            LastName = "DECLASSY";            
        }

        public override string EmailAddress => "nondomiciled@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.NonDomiciled;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "CODL_H";
    }
}
