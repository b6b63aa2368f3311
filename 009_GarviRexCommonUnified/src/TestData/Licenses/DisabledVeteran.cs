/*
 * Test license profile that sets a fixed birth date, a name and both veteran flags over the base
 * defaults, and overrides the email, sample number, valid status and document kind.
 */
using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class DisabledVeteran : TestLicenseBase
    {
        public DisabledVeteran() : base()
        {
            DateOfBirth = new DateTime(1963, 8, 27);
            // IsVeteran is set as well as IsDisabledVeteran, whereas the Veteran profile sets only
            // IsVeteran.
            IsVeteran = true;            
            IsDisabledVeteran = true;
            FirstName = "PCADFIVE";
            MiddleName = "DLE";
            LastName = "NAME";
        }

        public override string EmailAddress => "disabled.veteran@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.DisabledVeteran;
        public override string PersonalStatus => PersonalStatuses.Valid;
        public override string LicenseDocumentKind => "PEDL_H";
    }
}
