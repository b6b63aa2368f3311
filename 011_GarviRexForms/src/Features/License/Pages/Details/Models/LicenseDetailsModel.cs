/*
 * Flattens a license summary and its details record into one bindable model for the license detail
 * screens. The constructor copies fields from both contracts once. It also fixes the days until
 * expiry against that day's date. Computed properties then derive expiry flags, status and renewal
 * messages, formatted dates, a shortened coarse age, and display strings for restrictions and
 * endorsements. Endorsement descriptions come from a fixed code table.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using GarviRex.Common.Unified.Extensions;
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Common.Unified.Helpers;
using GarviRex.Forms.Helpers;
using Xamarin.Forms;
using GarviRex.Common.Unified.Features.Rendering;

namespace GarviRex.Forms.Features.License.Pages.Details.Models
{
    public class LicenseDetailsModel : LicenseContract
    {
        /// <summary>
        /// This is the list of possible endorsement codes.
        /// We will print the code with the message, like "P-Passenger."
        /// </summary>
        private readonly Dictionary<string, string> endorsements = new Dictionary<string, string>()
        {
            { "E" , "Emergency Endorsement" },
            { "H" , "Hazardous Materials" },
            { "M" , "Motorcycle" },
            { "N" , "Tank" },
            { "P" , "Passenger" },
            { "S" , "School Bus" },
            { "T" , "Double/Triple Trailers" },
            { "V" , "Variance Restriction" },
            { "W" , "Tow Truck" },
            { "X" , "Combination Tank and Hazardous Materials" },
            { "W1" , "Lifetime Hunting License" },
            { "W2" , "Lifetime Fishing License" },
            { "W3" , "Combo Lifetime Hunting and Fishing License" },
            { "W4" , "Hunter Education" },
            { "W5" , "Boater Education" }
        };

        /// <summary>
        /// Scalar fields are copied at construction. The summary's IsExpired is stored as
        /// IsLicenseExpired.
        /// </summary>
        public LicenseDetailsModel(LicenseContract licenseContract, LicenseDetailsContract detailsContract)
        {
            DriverLicenseNumber = licenseContract.DriverLicenseNumber;
            AuditNumber = licenseContract.AuditNumber;
            FirstName = licenseContract.FirstName;
            MiddleName = licenseContract.MiddleName;
            LastName = licenseContract.LastName;
            IsRenewalPending = licenseContract.IsRenewalPending;
            PersonalStatus = licenseContract.PersonalStatus;
            CreatedDateUtc = licenseContract.CreatedDateUtc;
            LicenseExpireDate = licenseContract.LicenseExpireDate;
            LastUpdateDateUtc = licenseContract.LastUpdateDateUtc;
            IsEligibleForRenewal = licenseContract.IsEligibleForRenewal;
            IsLicenseExpired = licenseContract.IsExpired;
            
            IssueDate = detailsContract.IssueDate;
            AAMVACode = detailsContract.AAMVACode;
            DateOfBirth = detailsContract.DateOfBirth;
            DornetoCredential = detailsContract.DornetoCredential;
            

            // Both detail lists must be non-null, because the ObservableCollection constructor
            // throws on null; the items are copied into new collections the view can bind to.
            Restrictions = new ObservableCollection<LicenseRestrictionContract>(detailsContract.LicenseRestrictions);
            Endorsements = new ObservableCollection<LicenseEndorsementContract>(detailsContract.LicenseEndorsements);

            // Whole days from today's local date to the expiry date. For example, an expiry on the
            // 10th read on the 1st gives 9, and a past expiry gives a negative count. Any partial
            // day is dropped, because TimeSpan.Days truncates toward zero.
            DaysUntilExpiration = (LicenseExpireDate - DateTime.Today).Days;
        }

        public string AAMVACode { get; set; }
        public DateTime DateOfBirth { get; set; }
        public DateTime IssueDate { get; set; }

        public int DaysUntilExpiration { get; set; }
        public DornetoCredential DornetoCredential { get; set; }

        /// <summary>
        /// False when there is no credential.
        /// </summary>
        public bool IsLandscape => DornetoCredential?.Orientation == Orientation.Landscape;


        #region Display Booleans
        public bool IsLicenseExpired { get; set; }
        /// <summary>
        /// True only when the license is not flagged expired and has at most 90 days left: 90 gives
        /// true and 91 gives false. Zero or negative days also count while IsLicenseExpired is
        /// false.
        /// </summary>
        public bool IsLicenseExpiringSoon => !IsLicenseExpired && DaysUntilExpiration <= 90;
        public bool IsLicenseExpiredOrExpiringSoon => IsLicenseExpired || IsLicenseExpiringSoon;
        /// <summary>
        /// A duplicate is offered only when the license is neither expired nor within the 90-day
        /// window.
        /// </summary>
        public bool EligibleForDuplicate => !IsLicenseExpiredOrExpiringSoon;

        public bool IsValid => LicenseStatusHelper.IsValid(PersonalStatus);

        #endregion

        #region Display Strings
        public string LicenseStatusTitle => PersonalStatus;
        public string LicenseStatusMessage
        {
            get 
            {
                // An expired license that is not renewal-eligible gets the in-person message;
                // every other case shows how long ago the record was updated.
                if (IsLicenseExpired && !IsRenewalReady) 
                {
                    return "Visit your local OMV to renew your license";
                }
                else 
                {
                    return $"Last Updated: {LastUpdatedFormatted}";
                }
            } 
        }

        /// <summary>
        /// A null eligibility counts as not ready.
        /// </summary>
        public bool IsRenewalReady => IsEligibleForRenewal.GetValueOrDefault();

        public string RenewalStatusTitle
        {
            get
            {
                // A pending renewal takes precedence over expiry, and every remaining case is
                // labelled as expiring soon, whatever the day count.
                if (IsRenewalPending)
                    return "Renewal Pending";

                if (IsLicenseExpired)
                    return "Expired";

                return "Expiring Soon";
            }
        }

        public string RenewalStatusMessage
        {
            get 
            {
                if (IsLicenseExpired)
                {
                    return $"Your license expired on {ExpirationDateFormatted}";
                }
                else 
                {
                    // More than one day left gives the count and date, so 30 reads "in 30 days on"
                    // the expiry date. A value of 1 or less, including zero, reads "tomorrow".
                    return $"Your license expires {(DaysUntilExpiration > 1 ? $"in {DaysUntilExpiration} days on {ExpirationDateFormatted}" : "tomorrow")}";
                }
            }
        }

        public string DriversLicenseNumber => DriverLicenseNumber;

        /// <summary>
        /// Parts are joined with single spaces, so a null or empty middle name leaves two spaces
        /// between first and last name.
        /// </summary>
        public string FullName => string.Join(" ", FirstName, MiddleName, LastName);

        public string IssueDateFormatted => ToDateFormat(IssueDate);
        public string ExpirationDateFormatted => ToDateFormat(LicenseExpireDate);
        public string DateOfBirthFormatted => ToDateFormat(DateOfBirth);
        public string LastUpdatedFormatted
        {
            get
            {
                return RelativeTime.TimeAgo(LastUpdateDateUtc, false);
            }
        }

        public string OverUnderAge
        {
            get
            {
                // The coarse age bucket is computed in the device's local time zone and then
                // shortened for display.
                var age = DateOfBirth.GetCoarseAge(TimeZoneInfo.Local);
                age = GetShorthandCoarseAge(age);
                return age;
            }
        }

        /// <summary>
        /// Rebuilt on every read; each restriction is shown as its code and text joined by a
        /// hyphen, so code B with text X gives "B-X".
        /// </summary>
        public ObservableCollection<string> RestrictionsFormatted
        {
            get 
            {
                return new ObservableCollection<string>(
                    Restrictions.Select(x => $"{x.Code}-{x.Text}"));
            }
        }
        /// <summary>
        /// Rebuilt on every read; a known code gets its description appended, so "P" becomes
        /// "P-Passenger", and an unknown code appears bare.
        /// </summary>
        public ObservableCollection<string> EndorsementsFormatted
        {
            get
            {
                return new ObservableCollection<string>(
                    Endorsements.Select(x => GetEndorsementDescription(x.Code)));
            }
        }

        /// <summary>
        /// The file path comes from the helper on each read, and no image is cached here.
        /// </summary>
        public ImageSource LicenseImageSource => ImageSource.FromFile(LicenseFileHelper.GetLicenseFilePath());

        public ObservableCollection<LicenseRestrictionContract> Restrictions { get; set; }
        public ObservableCollection<LicenseEndorsementContract> Endorsements { get; set; }

        #endregion

        #region Private Helper Methods
        private string GetEndorsementDescription(string code)
        {
            // Matching is exact and case-sensitive, so "p" is returned unchanged.
            if (endorsements.Any(x => x.Key == code))
            {
                return $"{code}-{endorsements[code]}";
            }
            else
            {
                return code;
            }
        }

        /// <summary>
        /// Display dates in shorthand style like 1/22/22
        /// </summary>
        private string ToDateFormat(DateTime dateTime)
        {
            return dateTime.ToInternationalDateString();
        }

        /// <summary>
        /// "Over 21" becomes "21+" and "Over 25" becomes "25+"; any other bucket passes through
        /// unchanged.
        /// </summary>
        private string GetShorthandCoarseAge(string coarseAge)
        {
            if (coarseAge == "Over 21")
                coarseAge = "21+";
            if (coarseAge == "Over 25")
                coarseAge = "25+";

            return coarseAge;
        }
        #endregion

    }
}
