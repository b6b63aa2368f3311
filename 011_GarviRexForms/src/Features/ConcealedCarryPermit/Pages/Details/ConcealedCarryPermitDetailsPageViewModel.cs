/*
 * Drives the permit details page: it checks for stored license data, fetches permits, shows the
 * one with the latest issue date along with the front portrait from license media, and sets a page
 * state that the view follows through State and the StateChanged handler. When the shown permit
 * was last updated 15 or more minutes ago, Initialize provisions it again, and Refresh maps the
 * response onto Okay, ServerError, Removed, NotFound or ProvisionError. Connectivity events are
 * subscribed after initialization and unsubscribed on disappearing. Commands open the verify and
 * renewal URLs or delete the permit after confirmation.
 */
using Acr.UserDialogs;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Domain;
using GarviRex.Forms.Configuration;
using static GarviRex.Forms.Configuration.App;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Features.ConcealedCarryPermit.Constants;
using GarviRex.Forms.Features.ConcealedCarryPermit.Models;
using GarviRex.Forms.Features.ConcealedCarryPermit.Pages.Shared;
using GarviRex.Forms.Features.ConcealedCarryPermit.Services;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Services;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using AlertType = GarviRex.Forms.Controls.Redesign.Views.AlertType;

namespace GarviRex.Forms.Features.ConcealedCarryPermit.Pages.Details
{
    public class ConcealedCarryPermitDetailsPageViewModel : BaseConcealedCarryPermitPageViewModel
    {
        /// <summary>
        /// Starts true and is cleared only after Initialize has run a stale-data refresh, so later
        /// Initialize calls on this instance skip the automatic refresh unless something sets it
        /// back.
        /// </summary>
        public bool RequiresProvision { get; set; } = true;

        private ImageSource photoSource;
        private ConcealedCarryPermitModel concealedCarryPermit;
        private readonly IConcealedCarryPermitService concealedCarryPermitService;
        private ConcealedCarryPageState state;
        private bool isFrontSelected = true;

        public ConcealedCarryPermitDetailsPageViewModel(IConcealedCarryPermitService concealedCarryPermitService,
            IOpenUrlService openUrlService) : base(concealedCarryPermitService)
        {
            this.concealedCarryPermitService = concealedCarryPermitService;

            // Set here so the page shows loading from construction until OnAppearing finishes its
            // first Initialize.
            IsLoading = true;

            VerifyCommand = new AsyncCommand(async () => await openUrlService.Open(ConfigState.ConcealedCarryPermitVerifyUrl));
            RenewalCommand = new AsyncCommand(async () => await openUrlService.Open(ConfigState.ConcealedCarryPermitRenewalUrl));
            RemoveCommand = new AsyncCommand(ExecuteRemoveCommand);
        }

        /// <summary>
        /// Each call adds a connectivity handler and OnDisappearing removes one, so the two must be
        /// called in pairs or the handler runs more than once per change.
        /// </summary>
        public async Task OnAppearing()
        {
            IsLoading = true;
            await Initialize();
            IsLoading = false;
            Connectivity.ConnectivityChanged += HandleConnectivityChanged;
        }

        public async Task OnDisappearing()
        {
            Connectivity.ConnectivityChanged -= HandleConnectivityChanged;
        }

        public async Task Initialize()
        {
            // Without license state no permit lookup is attempted at all.
            if (App.LicenseState == null || App.LicenseDetailsState == null)
            {
                State = ConcealedCarryPageState.NoLicense;
                return;
            }

            var permits = await concealedCarryPermitService.FetchPermitsListAndDetails(RequestConfig.Default);
            // A null or empty list shows Empty when online and NoInternet when offline.
            if (permits is null || !permits.Any())
            {
                State = App.IsOnline ? ConcealedCarryPageState.Empty : ConcealedCarryPageState.NoInternet;
                return;
            }

            // The permit with the latest IssueDate is shown; of permits issued in two different
            // years, the later one wins.
            var permit = permits.OrderByDescending(x => x.IssueDate).FirstOrDefault();
            if (permit is null)
            {
                State = ConcealedCarryPageState.Empty;
                return;
            }

            var profileImageBytes = App.LicenseDetailsState.LicenseMedia
                .FirstOrDefault(x => x.LicenseMediaType == "FrontPortrait")?.Data;

            if (profileImageBytes != null)
            {
                // The factory wraps the same byte array in a new MemoryStream each time the image
                // source asks for a stream.
                PhotoSource = ImageSource.FromStream(() => new MemoryStream(profileImageBytes));
            }

            // Assigned before the offline check, so a fetched permit is still displayed when the
            // state becomes NoInternet.
            ConcealedCarryPermit = permit;

            if (!App.IsOnline)
            {
                State = ConcealedCarryPageState.NoInternet;
                return;
            }

            State = ConcealedCarryPageState.Okay;

            if (RequiresProvision)
            {
                // A permit updated 20 minutes ago gives 20 >= 15 and is refreshed; one updated 10
                // minutes ago is not, and RequiresProvision stays true so the next Initialize
                // checks again.
                if ((DateTimeOffset.UtcNow - permit.LastUpdatedDateUtc).TotalMinutes >= 15)
                {
                    await Refresh();
                    RequiresProvision = false;
                }
            }
        }

        public IAsyncCommand VerifyCommand { get; set; }
        public IAsyncCommand RenewalCommand { get; set; }
        public IAsyncCommand RemoveCommand { get; set; }

        /// <summary>
        /// A property rather than an event, so assigning it replaces any earlier handler.
        /// </summary>
        public EventHandler StateChanged { get; set; }

        /// <summary>
        /// The setter also raises change notifications for the three status properties, which are
        /// computed from the permit.
        /// </summary>
        public ConcealedCarryPermitModel ConcealedCarryPermit
        {
            get => concealedCarryPermit;
            set
            {
                concealedCarryPermit = value;
                OnPropertyChanged(nameof(ConcealedCarryPermit));
                OnPropertyChanged(nameof(PermitStatusType));
                OnPropertyChanged(nameof(PermitStatusTitle));
                OnPropertyChanged(nameof(PermitStatusMessage));
            }
        }

        public ImageSource PhotoSource
        {
            get => photoSource;
            set
            {
                photoSource = value;
                OnPropertyChanged(nameof(PhotoSource));
            }
        }

        public bool IsFrontSelected
        {
            get => isFrontSelected;
            set
            {
                isFrontSelected = value;
                OnPropertyChanged(nameof(IsFrontSelected));
            }
        }

        public ConcealedCarryPageState State
        {
            get => state;
            set
            {
                state = value;
                OnPropertyChanged(nameof(State));

                // Raised on every assignment, even when the value is unchanged.
                StateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A null permit yields Danger, because the null-conditional comparison with true is false.
        /// </summary>
        public AlertType PermitStatusType => ConcealedCarryPermit?.IsPositiveStatus == true ? AlertType.Success : AlertType.Danger;

        public string PermitStatusTitle => ConcealedCarryPermit?.PermitStatus;

        /// <summary>
        /// Positive statuses show the last-updated text; others name the status and add the
        /// contact-support text on a new line; a null permit gives null.
        /// </summary>
        public string PermitStatusMessage => ConcealedCarryPermit == null ? null : ConcealedCarryPermit.IsPositiveStatus ?
            ConcealedCarryPermit.LastUpdatedText : $"This permit is listed as {ConcealedCarryPermit.PermitStatus}." +
                                                   $"{Environment.NewLine}{ConcealedCarryPermitConstants.ContactSupport}";

        /// <summary>
        /// Ignored in Empty and NoLicense, where no permit reference exists to refresh; when
        /// offline it only switches to NoInternet.
        /// </summary>
        protected override async Task ExecuteRefreshCommand()
        {
            if (State == ConcealedCarryPageState.Empty || State == ConcealedCarryPageState.NoLicense)
                return;

            if (!App.IsOnline)
            {
                State = ConcealedCarryPageState.NoInternet;
                return;
            }

            await Refresh();
        }

        private async Task ExecuteRemoveCommand()
        {
            var didConfirm = await DialogService.ShowConfirm("Remove Permit?", "Are you sure you want to remove your Permit?", "Remove", "Cancel");
            if (didConfirm)
            {
                // A missing ReferenceId becomes the type's default value; the page pops to the
                // root only when the service reports success.
                var result = await concealedCarryPermitService.Delete(RequestConfig.Default, ConcealedCarryPermit.ReferenceId.GetValueOrDefault());
                if (result)
                {
                    await Navigation.PopToRootAsync();
                }
            }
        }

        private async Task Refresh()
        {
            // Uses RequestConfig.NoLoading while IsRefreshing is true and Default otherwise.
            var response = await Provision(IsRefreshing ? RequestConfig.NoLoading : RequestConfig.Default, ConcealedCarryPermit.ReferenceId);
            if (response is null)
            {
                IsLoading = false;
                State = ConcealedCarryPageState.ServerError;
            }
            else if (response.Response == ConcealedCarryPermitSearchResponseType.InvalidStatus)
            {
                IsLoading = false;
                State = ConcealedCarryPageState.Removed;
                EmptyMessage = $"Your permit was removed due to an invalid status of {ConcealedCarryPermit.PermitStatus}. {ConcealedCarryPermitConstants.ContactSupport}";
            }
            else if (response.Response == ConcealedCarryPermitSearchResponseType.NotFound)
            {
                IsLoading = false;
                State = ConcealedCarryPageState.NotFound;
                EmptyMessage = ConcealedCarryPermitConstants.NotFound;
            }
            else if (response == null || response.Response != ConcealedCarryPermitSearchResponseType.Found)
            {
                IsLoading = false;
                State = ConcealedCarryPageState.ProvisionError;
            }
            else
            {
                // On Found the permit is replaced, which refreshes the status properties, and the
                // state returns to Okay; IsLoading is left untouched on this path.
                ConcealedCarryPermit = response.Result;
                State = ConcealedCarryPageState.Okay;
            }
        }

        private void HandleConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // Only Okay and NoInternet react to connectivity, so error, removed and not-found
            // states persist; the check reads Connectivity.NetworkAccess directly rather than
            // App.IsOnline.
            if (State == ConcealedCarryPageState.Okay || State == ConcealedCarryPageState.NoInternet)
            {
                State = Connectivity.NetworkAccess == NetworkAccess.Internet
                    ? ConcealedCarryPageState.Okay
                    : ConcealedCarryPageState.NoInternet;
            }
        }
    }
}
