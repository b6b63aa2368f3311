/*
 * Test license profile whose constructor moves the base license document's expiration into the
 * past, paired with an expired personal status and its own sample number.
 */
using GarviRex.Common.Unified.TestData;
using System;

namespace GarviRex.Common.Unified.TestData.Licenses
{
    public class Expired : TestLicenseBase
    {
        public Expired() : base()
        {
            // Needs the base constructor to have created LicenseDocument already. The date is
            // midnight ten days before construction and is computed once, so an instance kept
            // alive keeps that date.
            LicenseDocument.ExpirationDate = DateTime.Now.AddDays(-10).Date;
        }

        public override string EmailAddress => "sample.user.expired@wallet-test.example";
        public override string DriversLicenseNumber => SampleLicenseNumbers.Expired;
        public override string PersonalStatus => PersonalStatuses.Expired;
        public override string LicenseDocumentKind => "PEDL_H";
    }
}
