/*
 * Backs a screen where the user approves or denies a remote verification request, which arrives
 * either as a code or as a link token. Setting DataScopes decides which license fields the
 * read-only properties expose, with an empty string for each field that was not requested, and
 * builds the list of extra requested items. The approve and deny commands both run
 * SubmitRemoteVerifyApproval. It sends the decision to the API and then either offers a retry,
 * sets ErrorMessage, or records a success flag and status message before closing the modal page.
 * DisplayDismiss replaces whichever button group is visible with a single dismiss button.
 */
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Extensions;
using GarviRex.Common.Unified.Features.VerifyYouRemote;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VerifyYou
{
    public class RemoteVerifyApprovalViewModel : BaseViewModel
    {
        /// <summary>
        /// Both submission calls go through this wrapper; a null result from Execute is handled as
        /// a failed submission that the user can retry.
        /// </summary>
        protected readonly IService<IApiClient> apiService;
        /// <summary>
        /// These four flags choose which button group the view shows; only one group is meant to be
        /// visible at a time.
        /// </summary>
        private bool showRetryApproval;
        private bool showRetryRejection;
        private bool showApproveDeny;
        private bool showDismiss;
        private VerifyYouRemoteDataScopes dataScopes;

        public RemoteVerifyApprovalViewModel(
            IService<IApiClient> apiService)
        {
            this.apiService = apiService;
            this.ApproveCommand = new Command(async () => await SubmitRemoteVerifyApproval(approved: true));
            this.DenyCommand = new Command(async () => await SubmitRemoteVerifyApproval(approved: false));
            this.DismissCommand = new Command(async () => await Dismiss());

            // The approve/deny group is the starting state. A failed submission swaps it for a
            // retry flag, and DisplayDismiss swaps everything for the dismiss button.
            this.ShowApproveDeny = true;
        }

        public string ReasonText { get; set; }

        /// <summary>
        /// A non-empty Code selects the code endpoint and enables the expiry check; when Code is
        /// null or empty, LinkToken is sent to the link endpoint instead.
        /// </summary>
        public string Code { get; set; }

        public string LinkToken { get; set; }

        public string StatusMessage { get; set; }

        /// <summary>
        /// Consulted only when HasCode is true, so link-token requests are submitted without an
        /// expiry check.
        /// </summary>
        public DateTimeOffset? Expiration { get; set; }

        public ObservableCollection<string> AdditionalProperties { get; set; }

        public bool HasCode => !string.IsNullOrEmpty(this.Code);

        /// <summary>
        /// These two flags are set only after the API answers without errors, one for each choice.
        /// </summary>
        public bool SuccessfullyApproved { get; set; }

        public bool SuccessfullyRejected { get; set; }

        public bool ShowRetryApproval
        {
            get => showRetryApproval;
            set
            {
                showRetryApproval = value;
                OnPropertyChanged(nameof(ShowRetryApproval));
            }
        }

        public bool ShowRetryRejection
        {
            get => showRetryRejection;
            set
            {
                showRetryRejection = value;
                OnPropertyChanged(nameof(ShowRetryRejection));
            }
        }

        public bool ShowApproveDeny
        {
            get => showApproveDeny;
            set
            {
                showApproveDeny = value;
                OnPropertyChanged(nameof(ShowApproveDeny));
            }
        }

        public bool ShowDismiss
        {
            get => showDismiss;
            set
            {
                showDismiss = value;
                OnPropertyChanged(nameof(ShowDismiss));
            }
        }

        public VerifyYouRemoteDataScopes DataScopes
        {
            get => this.dataScopes;
            set
            {
                dataScopes = value;
                // The list is rebuilt from scratch on every set, in the fixed order below. For
                // example, Address | Sex gives ["Address", "Sex"].
                AdditionalProperties = new ObservableCollection<string>();
                if (DataScopes.HasFlag(VerifyYouRemoteDataScopes.Address))
                {
                    AdditionalProperties.Add("Address");
                }
                if (DataScopes.HasFlag(VerifyYouRemoteDataScopes.FrontPortrait))
                {
                    AdditionalProperties.Add("Front Portrait");
                }
                if (DataScopes.HasFlag(VerifyYouRemoteDataScopes.Sex))
                {
                    AdditionalProperties.Add("Sex");
                }
                if (DataScopes.HasFlag(VerifyYouRemoteDataScopes.Signature))
                {
                    AdditionalProperties.Add("Signature");
                }
                if (DataScopes.HasFlag(VerifyYouRemoteDataScopes.VaccinationDate))
                {
                    AdditionalProperties.Add("Vaccination Date");
                }
                if (DataScopes.HasFlag(VerifyYouRemoteDataScopes.VaccinationStatus))
                {
                    AdditionalProperties.Add("Vaccination Status");
                }
                // When none of the six flags is set, the list is replaced with null rather than
                // left as an empty collection.
                if (AdditionalProperties.Any() is false)
                {
                    AdditionalProperties = null;
                }
                OnPropertyChanged(nameof(DataScopes));
            }
        }

        public Command ApproveCommand { get; }

        public Command DenyCommand { get; }

        public Command DismissCommand { get; }

        public string Name
        {
            // The name parts are joined with single spaces and trimmed only at the ends. The
            // result is an empty string when the Name scope is absent.
            get => DataScopes.HasFlag(VerifyYouRemoteDataScopes.Name) ? $"{App.LicenseState.FirstName} {App.LicenseState.MiddleName} {App.LicenseState.LastName} {App.LicenseState.Suffix}".Trim() : string.Empty;
        }

        /// <summary>
        /// Each of the getters below follows the same rule: it reads the field from the app's
        /// license state only when its scope flag is set, otherwise it returns an empty string.
        /// </summary>
        public string LicenseStatus
        {
            get => DataScopes.HasFlag(VerifyYouRemoteDataScopes.LicenseStatus) ? App.LicenseState.PersonalStatus : string.Empty;
        }

        public string LicenseClass
        {
            get => DataScopes.HasFlag(VerifyYouRemoteDataScopes.LicenseClass) ? App.LicenseState.LicenseClass : string.Empty;
        }

        public string LicenseNumber
        {
            get => DataScopes.HasFlag(VerifyYouRemoteDataScopes.LicenseNumber) ? App.LicenseState.DriverLicenseNumber : string.Empty;
        }

        public string AuditNumber
        {
            get => DataScopes.HasFlag(VerifyYouRemoteDataScopes.AuditNumber) ? App.LicenseState.AuditNumber : string.Empty;
        }

        public string DateOfIssue
        {
            get => DataScopes.HasFlag(VerifyYouRemoteDataScopes.DateOfIssue) ? App.LicenseDetailsState.IssueDate.ToShortDateString() : string.Empty;
        }

        public string ExpirationDate
        {
            get => DataScopes.HasFlag(VerifyYouRemoteDataScopes.LicenseExpirationDate) ? App.LicenseState.LicenseExpireDate.ToShortDateString() : string.Empty;
        }

        public string DateOfBirth
        {
            get => DataScopes.HasFlag(VerifyYouRemoteDataScopes.DateOfBirth) ? App.LicenseDetailsState.DateOfBirth.ToShortDateString() : string.Empty;
        }

        public string CoarseAge
        {
            // Instead of exposing the birth date, this derives an age description from it with
            // GetCoarseAge, evaluated in the device's local time zone.
            get => DataScopes.HasFlag(VerifyYouRemoteDataScopes.CoarseAge) ? App.LicenseDetailsState.DateOfBirth.GetCoarseAge(TimeZoneInfo.Local) : string.Empty;
        }

        public void DisplayDismiss()
        {
            // Every retry flag is cleared as well, so only the dismiss button remains whatever
            // state the view was in.
            this.ShowApproveDeny = false;
            this.ShowRetryApproval = false;
            this.ShowRetryRejection = false;
            this.ShowDismiss = true;
        }

        private async Task Dismiss()
        {
            // Sets the expiry text as ErrorMessage before closing the modal page.
            this.ErrorMessage = "Request has expired.";
            await Navigation.PopModalAsync();
        }

        private async Task SubmitRemoteVerifyApproval(bool approved)
        {
            // Only code requests that carry an Expiration are checked. For example, an expiration
            // 10 seconds in the past gives -10 seconds, so the page sets the expiry message and
            // closes without calling the API.
            if (this.HasCode && this.Expiration.HasValue && (this.Expiration.Value - DateTime.UtcNow).TotalSeconds < 0)
            {
                this.ErrorMessage = "Request has expired.";
                await Navigation.PopModalAsync();
                return;
            }
            // Approve carries the user's choice, because approve and deny share this one contract
            // and path.
            var processVerifyYouRemoteRequest = new VerifyYouRemoteResponseContract { Approve = approved };
            // Either scope attaches the stored health card JWS under the VaccinationStatus key. If
            // no card state is loaded, the value added is null.
            if (DataScopes.HasFlag(VerifyYouRemoteDataScopes.VaccinationStatus) ||
                DataScopes.HasFlag(VerifyYouRemoteDataScopes.VaccinationDate))
            {
                processVerifyYouRemoteRequest.DataAttributesFromDevice
                    .Add(VerifyYouRemoteDataScopes.VaccinationStatus, App.CovidHealthCardState?.Jws);
            }

            CommandResultBase<VerifyYouRemoteResultContract> remoteVerifyAnswer;
            // The choice of endpoint matches the HasCode test above: a non-empty code goes to the
            // code call, and anything else uses the link token.
            if (string.IsNullOrEmpty(this.Code) is false)
            {
                remoteVerifyAnswer = await apiService.Execute(c => c.ProcessVerifyYouRemoteCode(this.Code, processVerifyYouRemoteRequest));
            }
            else
            {
                remoteVerifyAnswer = await apiService.Execute(c => c.ProcessVerifyYouRemoteLink(this.LinkToken, processVerifyYouRemoteRequest));
            }
            // A null answer keeps the page open. It hides approve/deny and shows the retry flag
            // matching the choice made, so a retry repeats the same decision.
            if (remoteVerifyAnswer is null)
            {
                this.ShowApproveDeny = false;
                if (approved)
                {
                    this.ShowRetryApproval = true;
                }
                else
                {
                    this.ShowRetryRejection = true;
                }
                await DialogService.ShowAlert("Error", "There was an error submitting your response, please try again.", "Close");
            }
            else if (string.IsNullOrEmpty(remoteVerifyAnswer.Result?.ErrorMessage) is false ||
                     remoteVerifyAnswer.HasErrors)
            {
                // An error can come back in Result.ErrorMessage or in the Errors list. A non-null
                // Result message wins; otherwise the first entry of Errors is used.
                this.ErrorMessage = remoteVerifyAnswer.Result?.ErrorMessage ?? remoteVerifyAnswer?.Errors.First().ErrorMessage;
                await Navigation.PopModalAsync();
            }
            else
            {
                if (approved)
                {
                    this.SuccessfullyApproved = true;
                    // Exact equality means the age wording applies only when CoarseAge is the sole
                    // scope. CoarseAge | Name gets the identity wording.
                    if (this.DataScopes == VerifyYouRemoteDataScopes.CoarseAge)
                    {
                        this.StatusMessage = "The requester has received verification of your age.";
                    }
                    else
                    {
                        this.StatusMessage = "The requester has received verification of your identity.";
                    }
                }
                else
                {
                    this.SuccessfullyRejected = true;
                    if (this.DataScopes == VerifyYouRemoteDataScopes.CoarseAge)
                    {
                        this.StatusMessage = "You have chosen not to allow remote verification of your age.";
                    }
                    else
                    {
                        this.StatusMessage = "You have chosen not to allow remote verification of your identity.";
                    }
                }
                // The page closes after a successful answer, with StatusMessage and the success
                // flag already set.
                await Navigation.PopModalAsync();
            }
        }
    }
}
