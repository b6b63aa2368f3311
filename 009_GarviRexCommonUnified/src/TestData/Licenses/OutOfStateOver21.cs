/*
 * Test license profile that clears the license document and its related collections and returns
 * null for the email, status and document kind, with a literal number in place of an entry in
 * SampleLicenseNumbers.
 */
using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class OutOfStateOver21 : TestLicenseBase
    {
        public OutOfStateOver21() : base()
        {
            DateOfBirth = new DateTime(2004, 10, 12);
            // These four members are set to null after the base constructor runs, so any code
            // reading this profile has to handle null for each of them.
            LicenseDocument = null;
            LicenseEndorsements = null;
            LicenseMedia = null;
            LicenseRestrictions = null;
        }

        public override string EmailAddress => null;
        public override string DriversLicenseNumber => "94-33-0101";
        public override string PersonalStatus => null;
        public override string LicenseDocumentKind => null;
    }
}
