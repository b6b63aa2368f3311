/*
 * Turns a HealthCardModel into bindable display state for a health card view. That state covers
 * the patient's name, initials and birth date, a vaccination status, a dose-numbered immunization
 * list, a newest-first list of visible test results, a profile photo, and a QR code built from the
 * card's JWS. Initialize is the entry point that fills these properties; it calls SetQRCode only
 * when the JWS is non-empty. Assigning SegmentGroups recomputes HasHealthCardBound and broadcasts
 * "RefreshHealthCardQr" through MessagingCenter so the view redraws the code. IsPopup must be set
 * before Initialize, because Initialize reads it when deciding ImageVisible. TestResultViewModel
 * formats one test's date and time, yielding null for unparseable dates so its Has flags hide
 * those rows.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.HealthCard.Domain;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Resource.Helpers;
using Colors = GarviRex.Forms.Resource.Helpers.Colors;
using GarviRex.Common.Rendering.QR.Segmented;
using GarviRex.Common.Unified.Extensions;
using GarviRex.Common.Unified.Features.HealthCards;
using GarviRex.Common.Unified.Features.HealthCards.CovidSearch;
using Microsoft.AppCenter.Crashes;
using Plugin.FirebasePushNotification;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.HealthCard
{
    public partial class SmartHealthCardView : ContentView
    {
    }

    public class SmartHealthCardViewModel : BaseViewModel
    {
        /// <summary>
        /// Both collections are created here once, so Initialize and SetDefaultState can Clear them
        /// without null checks and bound lists keep the same instances; ItemWidth is taken from
        /// App.ScreenWidth at construction only.
        /// </summary>
        public SmartHealthCardViewModel()
        {
            LearnMoreCommand = new Command(async () => await HandleLearnMoreCommand());
            ExpandQRCommand = new Command(async () => await ExecuteQRExpand());
            Immunizations = new ObservableCollection<ImmunizationViewModel>();
            TestResults = new ObservableCollection<TestResultViewModel>();
            ItemWidth = App.ScreenWidth;
        }

        public void Initialize(HealthCardModel model, bool isVerifyYouHealthCardScan)
        {
            this.Details = model;
            // A model without a reference id leaves ReferenceId as Guid.Empty rather than null.
            ReferenceId = model.ReferenceId ?? Guid.Empty;
            // Going through the IsDependent setter also updates CardholderStatus and its text
            // color, and later steps read the isDependent field this sets.
            IsDependent = model.Ownership == GarviRex.Common.Unified.Features.Credentials.Ownership.Dependent;
            var vaccinationSummary = model.Patient.GetVaccinationSummary();
            // Any status other than NotVaccinated counts as vaccinated here.
            IsVaccinated = vaccinationSummary.VaccinationStatus != GarviRex.Common.Unified.Features.HealthCards.VaccinationStatus.NotVaccinated;
            VaccinationStatus = GarviRex.Common.Unified.Features.HealthCards.VaccinationStatus.ShortName(vaccinationSummary.VaccinationStatus);

            Name = $"{model.Patient.FirstName} {model.Patient.LastName}";
            // Each name contributes its first character; an empty name yields the default char
            // '\0' rather than throwing.
            Initials = $"{model.Patient.FirstName.FirstOrDefault()}{model.Patient.LastName.FirstOrDefault()}";
            // A missing date of birth gives "DOB: Unknown".
            BirthDate = "DOB: " + (model.Patient.DateOfBirth ?? "Unknown");

            Immunizations.Clear();
            if (model.Patient.Vaccines != null && model.Patient.Vaccines.Any())
            {
                // Vaccines are ordered by their Date strings, so the first one is the latest only
                // when those strings sort like dates, as ISO "2021-04-01" after "2021-03-15" does.
                // If that date does not parse, ElapsedTime keeps its previous value.
                if (DateTime.TryParse(model.Patient.Vaccines.OrderByDescending(x => x.Date).FirstOrDefault()?.Date, out var dateTime))
                {
                    // The span runs from the dose date to today's midnight, so a dose ten days ago
                    // passes a ten-day TimeSpan to Prettify.
                    ElapsedTime = DateHelper.Prettify(DateTime.Today.Subtract(dateTime));
                }

                // Dose numbers follow the model's list order, not the date order used above: the
                // first listed vaccine is dose 1.
                int doseNumber = 1;
                foreach (var vaccine in model.Patient.Vaccines)
                {
                    Immunizations.Add(new ImmunizationViewModel(vaccine, doseNumber++));
                }
            }

            // HasImmunizations is computed, so its change must be raised by hand after the
            // collection is refilled.
            OnPropertyChanged(nameof(HasImmunizations));

            TestResults.Clear();
            if (model.Patient.TestResults != null && model.Patient.TestResults.Any())
            {
                // Tests for which ShouldHideTest returns true are dropped before ordering and
                // never reach the view.
                var testResultsToBeShown = model.Patient.TestResults.Where(item => !CovidVaccinationHelper.ShouldHideTest(item));
                // Each shown test's EffectiveDate is parsed for ordering; an unparseable date sorts
                // last instead of stopping the rest of Initialize.
                foreach (var testResult in testResultsToBeShown.OrderByDescending(x => ParseDateOrMin(x.EffectiveDate)))
                {
                    TestResults.Add(new TestResultViewModel(testResult));
                }
            }
            // This is also true when the patient has no tests at all, not only when every test was
            // hidden.
            ShouldShowAllTestsExpiredMessage = !TestResults.Any();
            OnPropertyChanged(nameof(ShouldShowAllTestsExpiredMessage));
            // ShouldShowAllTestsExpiredMessage is a plain auto-property and HasTestResults is
            // computed, so neither raises change notifications itself.
            OnPropertyChanged(nameof(HasTestResults));

            // Show sample card image when inspecting sample card 
            var details = App.LicenseDetailsState != null && App.LicenseState?.IsPurchased == true
                    ? App.LicenseDetailsState
                    : LicenseStateHelper.SampleLicenseDetailsState;
            // Only the first media item tagged "FrontPortrait" is used; without one, no photo is
            // set and ImageVisible is left as it was.
            var licenseMedia = details.LicenseMedia.FirstOrDefault(x => x.LicenseMediaType == "FrontPortrait");
            var profileImageBytes = licenseMedia?.Data;
            if (profileImageBytes != null)
            {
                // The factory builds a fresh MemoryStream each time the image source is loaded, so
                // the same byte array can be read more than once.
                HealthCardPhotoSource = ImageSource.FromStream(() => new MemoryStream(profileImageBytes));
            }
            // The photo is shown only outside popup mode and only for a primary cardholder;
            // isDependent was already set above through IsDependent.
            if (!isPopup && profileImageBytes != null && !isDependent)
            {
                ImageVisible = true;
            }

            // The text is stamped with the current UTC time, so it reflects when Initialize ran
            // rather than any time stored in the model.
            LastUpdatedText = "Last updated: " + RelativeTime.TimeAgo(DateTime.UtcNow, false);
            Jws = model.JWS;
            // With no JWS, SetQRCode is skipped and SegmentGroups and HasHealthCardBound keep
            // their earlier values.
            if (!string.IsNullOrEmpty(jws))
            {
                SetQRCode();
            }
        }

        public Command OptionsCommand
        {
            get;
            set;
        }

        public Command RemoveCommand
        {
            get;
            set;
        }

        public Command LearnMoreCommand
        {
            get;
            set;
        }

        public Command ExpandQRCommand { get; }

        /// <summary>
        /// Popup mode uses narrower side margins than the full-page card.
        /// </summary>
        public Thickness HeaderMargin => IsPopup ? new Thickness(5, 0, 5, 5) : new Thickness(20, 0, 20, 5);

        public Thickness ContentPadding => !IsPopup ? new Thickness(20, 0, 20, 0) : new Thickness(0, 0, 0, 16);

        /// <summary>
        /// Returns the view model to an unbound state; only these four members are reset.
        /// </summary>
        public void SetDefaultState()
        {         
            HasHealthCardBound = false;
            Name = string.Empty;
            BirthDate = null;
            Immunizations.Clear();
        }

        public Guid ReferenceId { get; set; }

        public HealthCardModel Details { get; set; }

        private string initials;
        public string Initials
        {
            get => initials;
            set
            {
                initials = value;
                OnPropertyChanged(nameof(Initials));
            }
        }

        private int itemWidth;
        public int ItemWidth
        {
            get => itemWidth;
            set
            {
                itemWidth = value;
                OnPropertyChanged(nameof(ItemWidth));
            }
        }

        private bool hasHealthCardBound;
        public bool HasHealthCardBound
        {
            get => hasHealthCardBound;
            set
            {
                hasHealthCardBound = value;
                OnPropertyChanged(nameof(HasHealthCardBound));
            }
        }

        private bool isPopup;
        public bool IsPopup
        {
            get => isPopup;
            set
            {
                isPopup = value;
                OnPropertyChanged(nameof(IsPopup));
            }
        }

        /// <summary>
        /// Backs IsDependent; the CardholderStatus and CardholderStatusTextColor getters read this
        /// field directly.
        /// </summary>
        private bool isDependent;

        public bool IsDependent
        {
            get => isDependent;
            set
            {
                isDependent = value;
                CardholderStatus = isDependent ? "Dependent" : "Primary";
                CardholderStatusTextColor = isDependent ? Colors.Red : Colors.Blue;
                OnPropertyChanged(nameof(IsDependent));
            }
        }

        private bool imageVisible;
        public bool ImageVisible
        {
            get => imageVisible;
            set
            {
                imageVisible = value;
                OnPropertyChanged(nameof(ImageVisible));
            }
        }

        private string name;
        public string Name
        {
            get => name;
            set
            {
                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        private string vaccinationStatus;
        public string VaccinationStatus
        {
            get => vaccinationStatus;
            set
            {
                vaccinationStatus = value;
                OnPropertyChanged(nameof(VaccinationStatus));
            }
        }

        private string cardholderStatus;
        public string CardholderStatus
        {
            // The getter derives the text from isDependent, so what is read always matches
            // IsDependent.
            get => isDependent ? "Dependent" : "Primary";
            set
            {
                cardholderStatus = value;
                OnPropertyChanged(nameof(CardholderStatus));
            }
        }

        private string jws;
        public string Jws
        {
            get => jws;
            set
            {
                jws = value;
                OnPropertyChanged(nameof(Jws));
            }
        }

        private string lastUpdatedText;

        public string LastUpdatedText
        {
            get => lastUpdatedText;
            set
            {
                lastUpdatedText = value;
                OnPropertyChanged(nameof(LastUpdatedText));
            }
        }

        private Color cardholderStatusTextColor;
        public Color CardholderStatusTextColor
        {
            // Like CardholderStatus, the color read here is derived from isDependent: red for a
            // dependent, blue for a primary cardholder.
            get => isDependent ? Colors.Red : Colors.Blue;
            set
            {
                cardholderStatusTextColor = value;
                OnPropertyChanged(nameof(CardholderStatusTextColor));
            }
        }

        private ObservableCollection<ImmunizationViewModel> immunizations;
        public ObservableCollection<ImmunizationViewModel> Immunizations
        {
            get => immunizations;
            set
            {
                immunizations = value;
                OnPropertyChanged(nameof(Immunizations));
            }
        }

        /// <summary>
        /// A null collection makes the lifted comparison false, so this reads as "no
        /// immunizations".
        /// </summary>
        public bool HasImmunizations => Immunizations?.Count > 0;

        private ObservableCollection<TestResultViewModel> testResults;
        public ObservableCollection<TestResultViewModel> TestResults
        {
            get => testResults;
            set
            {
                testResults = value;
                OnPropertyChanged(nameof(TestResults));
            }
        }

        /// <summary>
        /// Dependents never see the test section; for a primary cardholder it shows when there are
        /// results or when the all-expired message should appear in their place.
        /// </summary>
        public bool HasTestResults { get => !IsDependent && (TestResults?.Count > 0 || ShouldShowAllTestsExpiredMessage); }
        public bool ShouldShowAllTestsExpiredMessage { get; set; }

        private string birthDate;
        public string BirthDate
        {
            get => birthDate;
            set
            {
                birthDate = value;
                OnPropertyChanged(nameof(BirthDate));
            }
        }

        private string elapsedTime;
        public string ElapsedTime
        {
            get => elapsedTime;
            set
            {
                elapsedTime = value;
                OnPropertyChanged(nameof(ElapsedTime));
            }
        }

        private bool isVaccinated;
        public bool IsVaccinated
        {
            get => isVaccinated;
            set
            {
                isVaccinated = value;
                OnPropertyChanged(nameof(IsVaccinated));
            }
        }

        private ImageSource healthCardPhotoSource;
        public ImageSource HealthCardPhotoSource
        {
            get => healthCardPhotoSource;
            set
            {
                healthCardPhotoSource = value;
                OnPropertyChanged(nameof(HealthCardPhotoSource));
            }
        }

        private ObservableCollection<SegmentGroup> segmentGroups;

        public ObservableCollection<SegmentGroup> SegmentGroups
        {
            get => segmentGroups;
            set
            {
                segmentGroups = value;
                // The card counts as bound only when there is at least one group and the first
                // group has segments; one group with zero segments gives false.
                HasHealthCardBound = value != null && value.Any() && value.First().Segments.Any();
                OnPropertyChanged(nameof(SegmentGroups));
                // The message is sent after the property change is raised, so a subscriber that
                // rereads SegmentGroups gets the new value.
                MessagingCenter.Send(App.MessageCenterSubscriber, "RefreshHealthCardQr");
            }
        }

        /// <summary>
        /// Explains how long test results stay visible; in popup mode it does nothing.
        /// </summary>
        private async Task HandleLearnMoreCommand()
        {
            if (isPopup) 
            {
                return;
            }

            var popup = new Popup("", "Test Results") { IsLargePopup = true };

            var popupHtml = @"
            <strong>Test results will expire and no longer display in GarviRex after the specified time shown below:</strong>
            <br />
            <br />
                <p>Positive Results: 120 days</p>
                <p>Negative Results: 5 days</p>
            <br />
            <i>Click below for more information and a list of participating laboratories.</i>";

            popup.AddHtml(popupHtml);

            // The positive action opens the participating-labs page through Launcher.OpenAsync,
            // which hands the URI to the system's handler.
            popup.AddPositiveAction("Participating Labs", async () =>
            {
                await Launcher.OpenAsync(new Uri("https://digital-wallet.example/covid-19/"));
            },true);

            popup.AddDismiss();

            await popup.Show(true);
        }

        /// <summary>
        /// Converts Jws into QR segment groups: SplitShcJws splits it into chunks, each chunk is
        /// turned into a numeric string by TokenToNumeric, and the helper groups those strings.
        /// Assigning SegmentGroups then updates HasHealthCardBound and triggers the QR refresh
        /// message.
        /// </summary>
        private void SetQRCode()
        {
            // Split the message up into chunks
            var chunks = SmartHealthCardHelper.SplitShcJws(Jws).ToList();
            // Encode each chunk to a numeric string
            var numericChunks = chunks.Select(chunk => HealthCardEncoder.TokenToNumeric(chunk)).ToList();

            var segmentGroups = SmartHealthCardHelper.NumericQRChunksToSegmentGroups(numericChunks).ToList();

            SegmentGroups = new ObservableCollection<SegmentGroup>(segmentGroups);
        }

        /// <summary>
        /// An unparseable date becomes DateTime.MinValue, so under the descending sort in
        /// Initialize "not a date" lands after "2021-03-05".
        /// </summary>
        private static DateTime ParseDateOrMin(string value)
        {
            return DateTime.TryParse(value, out var date) ? date : DateTime.MinValue;
        }

        /// <summary>
        /// Shows the QR code in a large popup using whatever SegmentGroups holds, which is null if
        /// no JWS has been encoded yet.
        /// </summary>
        private async Task ExecuteQRExpand()
        {
            var popup = new ExpandQrPopup("", SegmentGroups) { IsLargePopup = true };

            popup.AddDismiss();

            await popup.Show(true);
        }
    }

    /// <summary>
    /// Display wrapper for one test result, splitting its EffectiveDate string into separate date
    /// and time texts.
    /// </summary>
    public class TestResultViewModel : BaseViewModel
    {
        public TestResultViewModel(TestResultDto dto)
        {
            Result = dto.Result;
            Location = dto.Location;
            // GetDate parses with DateTime, which converts an offset timestamp to local time,
            // while GetTime keeps the original offset; "2021-03-05T23:30:00-05:00" on a UTC device
            // gives "Mar 06, 2021" with time "11:30 PM".
            EffectiveDate = GetDate(dto.EffectiveDate);
            EffectiveTime = GetTime(dto.EffectiveDate);
        }

        private string result;
        public string Result
        {
            get => result;
            set
            {
                result = value;
                OnPropertyChanged(nameof(Result));
            }
        }

        public bool HasResult => !string.IsNullOrEmpty(Result);

        private string location;
        public string Location
        {
            get => location;
            set
            {
                location = value;
                OnPropertyChanged(nameof(Location));
            }
        }

        public bool HasLocation => !string.IsNullOrEmpty(Location);

        private string effectiveDate;
        public string EffectiveDate
        {
            get => effectiveDate;
            set
            {
                effectiveDate = value;
                OnPropertyChanged(nameof(EffectiveDate));
            }
        }

        private string effectiveTime;
        public string EffectiveTime
        {
            get => effectiveTime;
            set
            {
                effectiveTime = value;
                OnPropertyChanged(nameof(EffectiveTime));
            }
        }

        /// <summary>
        /// GetDate returns null for an unparseable date, which makes this false so the view can
        /// hide the date row.
        /// </summary>
        public bool HasEffectiveDate => !string.IsNullOrEmpty(EffectiveDate);

        private string GetDate(string dateTime)
        {
            bool isValidDate = DateTime.TryParse(dateTime, out var date);

            if (!isValidDate)
            {
                return null;
            }

            // Uses the current culture's month abbreviation, so "2021-03-05" becomes "Mar 05,
            // 2021" under an English culture; dd keeps the leading zero.
            return date.ToString("MMM dd, yyyy");
        }

        /// <summary>
        /// Like GetDate this returns null for an unparseable date. With
        /// "2021-03-05T14:30:00-05:00" the text is "02:30 PM (...)", where
        /// 12-hour hh keeps the leading zero.
        /// </summary>
        private string GetTime(string dateTime)
        {
            if (!DateTimeOffset.TryParse(dateTime, out var date))
            {
                return null;
            }

            return $"{date:hh:mm tt} ({ RelativeTime.TimeAgoOffset(date, true)})";
        }
    }
}
