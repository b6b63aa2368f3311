/*
 * Builds a fully filled-in license record for tests, with fixed personal, address, physical and
 * flag values. Subclasses supply the email, license number, status and document kind. The
 * constructor reads those overrides first and maps the document kind to a credential before
 * filling in the fixed data.
 */
using System;
using System.Collections.Generic;
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Common.Unified.Features.Rendering;

// ReSharper disable StringLiteralTypo

namespace GarviRex.Common.Unified.TestData
{
    public abstract partial class TestLicenseBase : LicenseRendererContract, ITestLicense
    {
        public abstract string EmailAddress { get; }
        /// <summary>
        /// Joins the three name parts with single spaces, giving "JOHN TORVEVIK DOE" for the
        /// defaults; a null or empty middle name leaves two spaces together.
        /// </summary>
        public string FullName => FirstName + " " + MiddleName + " " + LastName;
        public abstract string DriversLicenseNumber { get; }

        public abstract string PersonalStatus { get; }
        public abstract string LicenseDocumentKind { get; }

        protected TestLicenseBase()
        {
            // This runs in the base constructor, so the subclass override runs before the
            // subclass's own constructor body. The override must not rely on fields that body
            // sets.
            base.DriversLicenseNumber = DriversLicenseNumber;
            // A null kind leaves DornetoCredential unset.
            if (LicenseDocumentKind != null)
            {
                // A kind that is missing from the lookup table falls back to an Unknown, landscape
                // credential instead of failing.
                DornetoCredential = DornetoLicenseDocumentTypes.CredentialTypes.TryGetValue(LicenseDocumentKind, out var credential) ? credential : new DornetoCredential(DornetoCredentialType.Unknown, Orientation.Landscape);
            }

            AuditNumber = "1234";

            FirstName = "JOHN";
            MiddleName = "TORVEVIK";
            LastName = "DOE";
            DateOfBirth = new DateTime(1994, 6, 18);

            AddressLine1 = "100 Example St, Building 1";
            AddressLine2 = "Suite B";
            City = "BATON ROUGE";
            State = "LA";
            ZipCode = "70806-0000";
            County = "17";

            SexType = "Male";
            Height = "6'01\"";
            Weight = "175";
            EyeColor = "BLU";

            IsMinor = false;
            IsOrganDonor = false;
            IsVeteran = false;
            IsSexOffender = false;

            IsCajun = false;
            IsAutism = false;
            IsAccommodation = false;
            IsHardship = false;
            IsRealID = false;
            IsDuplicate = false;

            LicenseClass = "E";

            LicenseDocument = new LicenseDocumentContract
            {
                IssueDate = new DateTime(2020, 12, 12),
                // The expiry is set relative to today, so on every run the license can be
                // duplicated online (more than 90 days left) and renewed online (within the
                // server's 180-day window).
                ExpirationDate = DateTime.Now.AddDays(120).Date,
                PrintReason = "InitialPrint",
                DocumentStyle = "Permanent",
                OfficeLocation = "088"
            };

            LicenseEndorsements = new List<LicenseEndorsementContract>
            {
                new() { Code = "H" }, new() { Code = "V" }, new() { Code = "P" }, new() { Code = "E" }
            };

            // The photo helpers are called during construction, so any state they read must
            // already be set by now.
            LicenseMedia = new List<LicenseMediaContract>
            {
                GetPortraitPhoto(),
                GetSignaturePhoto()
            };
        }

        /// <summary>
        /// Returns a new empty list by default; subclasses override it to supply credentials.
        /// </summary>
        public virtual List<GarviRex.Common.Unified.Features.Credentials.CredentialDto> GetCredentials()
        {
            return new();
        }
    }
}
