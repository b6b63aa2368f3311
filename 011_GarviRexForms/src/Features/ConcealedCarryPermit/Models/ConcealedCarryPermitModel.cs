/*
 * Holds one permit record and derives the text that screens display from it. Most members are
 * plain settable fields. The computed properties turn them into display strings: they map the
 * status, format dates with ToInternationalDate, hide the expiry for lifetime permits and join the
 * name, height and address parts.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using GarviRex.Common.Unified.Extensions;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Domain;

namespace GarviRex.Forms.Features.ConcealedCarryPermit.Models
{
    public class ConcealedCarryPermitModel : INotifyPropertyChanged
    {
        public CredentialType Type { get; set; } = CredentialType.LAConcealedCarryPermit;

        public Guid? ReferenceId { get; set; }

        public string Number { get; set; }

        public Ownership Ownership { get; set; }

        public string DriversLicenseNumber { get; set; }

        public string PermitNumber { get; set; }

        public string PermitType { get; set; }

        public string PermitStatus { get; set; }

        /// <summary>
        /// Only "Reinstated" is relabelled, as "Approved". Any other value, including null, passes
        /// through unchanged.
        /// </summary>
        public string PermitStatusFormatted => PermitStatus == "Reinstated" ? "Approved" : PermitStatus;
        public ConcealedCarryPermitSearchResponseType SearchResponseType { get; set; }
        /// <summary>
        /// The check is an exact, case-sensitive match on three values, so null or a value such as
        /// "valid" gives false.
        /// </summary>
        public bool IsPositiveStatus => PermitStatus is "Reinstated" or "Valid" or "Approved";

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string HeightFt { get; set; }

        public string HeightIn { get; set; }

        public string Weight { get; set; }

        public string EyeColor { get; set; }

        public string HairColor { get; set; }

        public string Sex { get; set; }

        public string Street { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string ZipCode { get; set; }

        public DateTime DateOfBirth { get; set; }

        public string DateOfBirthFormatted => DateOfBirth.ToString().ToInternationalDate();

        public DateTime IssueDate { get; set; }

        public string IssueDateFormatted => IssueDate.ToString().ToInternationalDate();

        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// Only the exact text "Lifetime" blanks the expiry. A null or differently cased PermitType
        /// still formats ExpirationDate.
        /// </summary>
        public string ExpirationDateFormatted =>
            PermitType != "Lifetime" ? ExpirationDate.ToString().ToInternationalDate() : string.Empty;

        public DateTimeOffset LastUpdatedDateUtc { get; set; }

        public string SearchResponseMessage { get; set; }

        /// <summary>
        /// string.Join keeps the separator for a null or empty part. For example, "Ann", null and
        /// "Lee" give "Ann  Lee" with two spaces.
        /// </summary>
        public string FullName => string.Join(" ", FirstName, MiddleName, LastName);

        /// <summary>
        /// Both parts must parse as integers. For example, "5" and "11" give 5'11 with no inch
        /// mark, and a missing or non-numeric part gives "N/A".
        /// </summary>
        public string Height => int.TryParse(HeightFt, out var ft) && int.TryParse(HeightIn, out var @in)
            ? $"{ft}'{@in}"
            : "N/A";

        /// <summary>
        /// The comma is added only when City has text. For example, "Springfield", "LA" and "70801"
        /// give "Springfield, LA 70801", while an empty City leaves a leading space.
        /// </summary>
        public string CityStateZip => string.Join(" ", string.IsNullOrEmpty(City) ? "" : City + ",", State, ZipCode);

        public string LastUpdatedText => $"Last Updated: {Helpers.RelativeTime.TimeAgo(LastUpdatedDateUtc, false)}";

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name when no argument is passed.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
