/*
 * Drives the dashboard home tab. It loads the license state, the cached license image and a
 * credential summary, then turns that state into the overlay text, button text and visibility
 * flags the page binds to. Refresh runs the loads in a fixed order while isRefreshingHomepageData
 * holds back label updates, and it finishes with UpdateLabelsAndButtonStates. Loading messages go
 * either to a modal dialog or to LicenseStatusText, depending on shouldShowLoadingDialog, which
 * the error paths turn on. The tile commands navigate only once a license exists and the
 * credential summary has been requested. Feature flags are read from App.ConfigState each time the
 * tab appears and on every "ConfigStateSynced" message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Features.ConcealedCarryPermit.Pages.Details;
using GarviRex.Forms.Features.ConcealedCarryPermit.Pages.Disclaimer;
using GarviRex.Forms.Features.HealthCard.Pages.HealthCards;
using GarviRex.Forms.Features.HealthCard.Pages.Disclaimer;
using GarviRex.Forms.Features.License;
using GarviRex.Forms.Features.License.Extensions;
using GarviRex.Forms.Features.MedicaidCard.Models;
using GarviRex.Forms.Features.MedicaidCard.Pages.Disclaimer;
using GarviRex.Forms.Features.MedicaidCard.Pages.List;
using GarviRex.Forms.Features.MedicaidCard.Pages.Details;
using GarviRex.Forms.Features.MedicaidCard.Services;
using GarviRex.Forms.Features.Mdl.Pages;
using GarviRex.Forms.Features.VehicleRegistration.Pages.List;
using GarviRex.Forms.Features.VehicleRegistration.Pages.Disclaimer;
using GarviRex.Forms.Features.WildLife;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Dashboard.Pages.Home
{
    public class HomePageViewModel : BaseViewModel
    {
        /// <summary>
        /// These strings are both the button labels and the keys ExecuteLicenseAction compares
        /// against, so changing one changes both what is shown and what the button does.
        /// </summary>
        private const string RefreshText = "Refresh";
        private const string RenewText = "Renew License";

        private readonly ApiService apiService;
        private readonly ICredentialService credentialService;
        private readonly IMedicaidCardService medicaidCardService;

        private string licenseOverlayText;
        private string licenseButtonText;
        private string licenseStatusText;
        /// <summary>
        /// Set by the first OnAppearing call, so the credential summary is re-fetched only on later
        /// appearances.
        /// </summary>
        private bool isOnAppearingInitialized;
        /// <summary>
        /// Set before the first summary fetch made while a license exists. Credential tile commands
        /// refuse to navigate until it is set, and UpdateCredentialSummary clears it when the
        /// license goes away.
        /// </summary>
        private bool isCredentialSummaryInitialized;
        private bool licenseActionVisible;
        /// <summary>
        /// Records whether ShowLoading opened a modal dialog, so HideLoading dismisses only a
        /// dialog this class opened.
        /// </summary>
        private bool dialogLoadingShowing;
        /// <summary>
        /// When true, loading messages open a modal dialog instead of writing LicenseStatusText.
        /// Failed requests and dismissing the update popup turn it on.
        /// </summary>
        private bool shouldShowLoadingDialog;
        /// <summary>
        /// Set by failed license, details or image requests and by dismissing the update popup.
        /// UpdateLabelsAndButtonStates reads it once to show the Refresh button and then clears it.
        /// </summary>
        private bool licenseRequestHasError;
        private bool isShowingSampleImage;
        /// <summary>
        /// True from the start of Refresh until just before its add-license check. While set, label
        /// updates are skipped and the Mdl onboarding page is blocked.
        /// </summary>
        private bool isRefreshingHomepageData;
        private bool isLicenseStatusVisible;
        private bool isVREnabled;
        private bool isMdlEnabled;
        private bool isMCOEnabled;
        private ImageSource licenseImageSource;
        /// <summary>
        /// Starts as an empty model, so bindings and HasItems checks have an object before the
        /// first fetch completes.
        /// </summary>
        private CredentialSummaryModel credentialSummary = new CredentialSummaryModel();

        public HomePageViewModel(ApiService apiService, ICredentialService credentialService, IMedicaidCardService medicaidCardService)
        {
            this.apiService = apiService;
            this.credentialService = credentialService;
            this.medicaidCardService = medicaidCardService;

            // The sample image is shown first so the card is never blank.
            // RefreshLicenseImageSource below replaces it only if a cached license file exists.
            SetSampleLicenseImageSource();

            // canExecute always returns true; the action taken is decided at execution time from
            // the current button text.
            LicenseActionCommand = new Command(
                execute: ExecuteLicenseAction,
                canExecute: arg => true
            );

            HealthCardCommand = new Command(
                execute: async () => await ExecuteHealthCardCommand()
            );

            MedicaidCardCommand = new Command(
                execute: async () => await ExecuteMedicaidCardCommand()
            );

            MdlCommand = new AsyncCommand(
               execute: ExecuteMdlCommand
            );

            RaldeviaActionCommand = new AsyncCommand(
                 execute: ExecuteRaldeviaCommand
             );

            ConcealedCarryPermitCommand = new AsyncCommand(
                execute: ExecuteConcealedCarryPermitCommand
            );

            VehicleRegistrationCommand = new AsyncCommand(
                execute: ExecuteVehicleRegistrationCommand
            );

            // RefreshLicenseImageSource, not SetLicenseImageSource, is used here because it only
            // reads the local file and makes no request.
            IsLicenseStatusVisible = true;
            RefreshLicenseImageSource();

            // Keeps the feature flags in step with config syncs; the finalizer removes this
            // subscription.
            SubscribeToMessages();
        }

        ~HomePageViewModel()
        {
            UnsubscribeToMessages();
        }

        public ICommand MdlCommand { get; }

        public ICommand HealthCardCommand { get; }

        public ICommand MedicaidCardCommand { get; }

        public IAsyncCommand RaldeviaActionCommand { get; }

        public IAsyncCommand ConcealedCarryPermitCommand { get; }

        public IAsyncCommand VehicleRegistrationCommand { get; }

        public Command LicenseActionCommand { get; }

        public string LicenseButtonText
        {
            get => this.licenseButtonText;
            set
            {
                this.licenseButtonText = value;
                this.OnPropertyChanged(nameof(LicenseButtonText));
            }
        }

        public bool LicenseActionVisible
        {
            get => this.licenseActionVisible;
            set
            {
                this.licenseActionVisible = value;
                this.OnPropertyChanged(nameof(LicenseActionVisible));
            }
        }

        public bool IsShowingSampleImage
        {
            get => this.isShowingSampleImage;
            set
            {
                this.isShowingSampleImage = value;
                this.OnPropertyChanged(nameof(IsShowingSampleImage));
            }
        }

        public bool IsVREnabled
        {
            get => this.isVREnabled;
            set
            {
                this.isVREnabled = value;
                this.OnPropertyChanged(nameof(IsVREnabled));
            }
        }

        public bool IsMdlEnabled
        {
            get => this.isMdlEnabled;
            set
            {
                this.isMdlEnabled = value;
                this.OnPropertyChanged(nameof(IsMdlEnabled));
            }
        }
        
        public bool IsMCOEnabled
        {
            get => this.isMCOEnabled;
            set
            {
                this.isMCOEnabled = value;
                this.OnPropertyChanged(nameof(IsMCOEnabled));
            }
        }

        public bool IsLicenseStatusVisible
        {
            get => this.isLicenseStatusVisible;
            set
            {
                this.isLicenseStatusVisible = value;
                this.OnPropertyChanged(nameof(IsLicenseStatusVisible));
            }
        }

        public string LicenseOverlayText
        {
            get => this.licenseOverlayText;
            set
            {
                this.licenseOverlayText = value;
                this.OnPropertyChanged(nameof(LicenseOverlayText));
            }
        }

        public string LicenseStatusText
        {
            get => this.licenseStatusText;
            set
            {
                this.licenseStatusText = value;
                this.OnPropertyChanged(nameof(LicenseStatusText));
            }
        }

        public ImageSource LicenseImageSource
        {
            get => this.licenseImageSource;
            set
            {
                this.licenseImageSource = value;
                this.OnPropertyChanged(nameof(LicenseImageSource));
            }
        }

        public CredentialSummaryModel CredentialSummary
        {
            get => this.credentialSummary;
            set
            {
                this.credentialSummary = value;
                this.OnPropertyChanged(nameof(CredentialSummary));
            }
        }

        /// <summary>
        /// Set at the start of Refresh. OnTabAppearing does a full refresh only while this is false
        /// and otherwise just recomputes the labels.
        /// </summary>
        public bool IsInitialized { get; set; }

        public async Task OnTabAppearing()
        {
            // Flags are re-read on every tab appearance, not only on the first one.
            SetFeatureFlagBindings();
            if (IsInitialized)
            {
                UpdateLabelsAndButtonStates();
            }
            else
            {
                await Refresh();
            }
        }

        /// <summary>
        /// Setting IsInitialized first means a tab appearance during a running refresh only
        /// recomputes labels, and that call returns early because isRefreshingHomepageData is set.
        /// </summary>
        public async Task Refresh()
        {
            App.Logger.Log("Refreshing license");
            this.IsInitialized = true;
            this.isRefreshingHomepageData = true;

            // The image is set from the cached state first, so the card shows while the license
            // state request runs. If there is no state yet, the sample image is used and the
            // second image load below runs.
            await this.SetLicenseImageSource();
            await this.RefreshLicenseState();

            // Refresh Credentials
            await this.UpdateCredentialSummary();

            // Refresh the Image again the first time the user logs in
            if (this.IsShowingSampleImage)
            {
                await SetLicenseImageSource();
            }

            if (App.CurrentUserState != null)
            {
                // Tags later log entries with the signed-in user's email once the user state is
                // known.
                App.Logger.IdentifyUser(App.CurrentUserState.EmailAddress);
            }

            // Cleared before the add-license prompt and the final label update, so
            // UpdateLabelsAndButtonStates at the end is not skipped.
            this.isRefreshingHomepageData = false;

            // Prompt for adding license if one not found
            if (!this.licenseRequestHasError && App.LicenseState == null && !App.ConfigState.IsVerifyYouProCustomer && !NavigationHelper.IsOnStack(nameof(NavigationPage)))
            {
                // If any page on the stack has LicenseRequired set, the stack is popped to root
                // before AddLicensePage is pushed. The prompt is skipped after a request error,
                // for IsVerifyYouProCustomer configs, or when NavigationHelper reports a
                // NavigationPage on the stack.
                var pageToPopTo = this.Navigation.NavigationStack.Any(x => x is BaseContentPage page && page.LicenseRequired) ? this.Navigation.NavigationStack.Last(x => x is BaseContentPage page && page.LicenseRequired) : null;
                if (pageToPopTo != null)
                {
                    await this.Navigation.PopToRootAsync();
                }

                await Navigation.PushAsync(App.Resolve<AddLicensePage>());
            }

            this.UpdateLabelsAndButtonStates();
        }

        /// <summary>
        /// The first call only sets the flag, because Refresh does the first credential load. Every
        /// later appearance re-fetches the summary.
        /// </summary>
        public async Task OnAppearing()
        {
            if (isOnAppearingInitialized)
            {
                await this.UpdateCredentialSummary();
            }

            isOnAppearingInitialized = true;
        }

        /// <summary>
        /// Forces modal loading dialogs for this one refresh. Any true value set by error paths
        /// during the refresh is also cleared afterwards.
        /// </summary>
        public async Task RefreshWithDialogLoading()
        {
            this.shouldShowLoadingDialog = true;
            await Refresh();
            this.shouldShowLoadingDialog = false;
        }

        public void UpdateLabelsAndButtonStates()
        {
            // Early return to prevent any flickering states when data is loaded
            if (this.isRefreshingHomepageData)
            {
                return;
            }

            // The checks run in order: no license without an error shows Add License; an error
            // shows Refresh; an unpurchased license shows Purchase License; a purchased license
            // hides the button unless it is eligible for renewal.
            var licenseState = App.LicenseState;
            if (licenseState == null && !this.licenseRequestHasError)
            {
                LicenseActionVisible = true;
                LicenseButtonText = "Add License";
                LicenseOverlayText = "This app will not be accepted by law enforcement until you've added a digital license.";
                return;
            }

            if (this.licenseRequestHasError)
            {
                LicenseActionVisible = true;
                LicenseButtonText = RefreshText;
                LicenseOverlayText = "We ran into an issue when refreshing your license data. Please click refresh below to try again.";
                // Clearing here makes the Refresh state show once. The next call evaluates the
                // license state again unless a new error has been recorded.
                this.licenseRequestHasError = false;
                return;
            }

            if (!licenseState.IsPurchased)
            {
                LicenseActionVisible = true;
                LicenseButtonText = "Purchase License";
                LicenseOverlayText = "This app will not be accepted by law enforcement until you've purchased a digital license.";
                return;
            }

            if (licenseState.IsPurchased)
            {
                LicenseActionVisible = false;
                LicenseOverlayText = "Tap to View";
                LicenseStatusText = $"Last updated {App.LicenseState.LastUpdateDateUtc.TimeAgo(false)}";
                IsLicenseStatusVisible = false;

                // A null IsEligibleForRenewal counts as false, so a purchased license with no
                // renewal data keeps the action button hidden.
                if (licenseState.IsEligibleForRenewal.GetValueOrDefault())
                {
                    LicenseButtonText = RenewText;
                    LicenseActionVisible = true;
                }
            }
        }

        /// <summary>
        /// Leaves the current image, the sample or an earlier file, unchanged when no license file
        /// exists.
        /// </summary>
        public void RefreshLicenseImageSource()
        {
            if (LicenseFileHelper.LicenseFileExists())
            {
                LicenseImageSource = ImageSource.FromFile(LicenseFileHelper.GetLicenseFilePath());
            }
        }

        public void SetSampleLicenseImageSource()
        {
            LicenseImageSource = ImageSource.FromFile("sample_license.png");
        }

        /// <summary>
        /// A null result counts as a failed request. If the result has errors, the method returns
        /// before fetching details. License details are fetched only when the stored details are
        /// not up to date.
        /// </summary>
        private async Task RefreshLicenseState()
        {
            App.Logger.Log("Refreshing license state");
            ShowLoading("Updating License Status...");

            var licenseStateCommandResult = await LicenseStateHelper.RefreshLicenseState(apiService, false, false);
            HideLoading();

            if (licenseStateCommandResult == null)
            {
                await DisplayApiErrorMessage("Error Retrieving License Status");
            }
            else
            {
                if (licenseStateCommandResult.HasErrors)
                {
                    // Errors are matched by their exact message text, so these literals must match
                    // the server's wording.
                    if (licenseStateCommandResult.Errors.Any(x => x.ErrorMessage == "No License Found."))
                    {
                        // This means that the server no longer has a record of the users license
                        // and the user needs to add a new one.
                        App.LicenseState = null;
                        // Clears every piece of local license state and the cached file, so the
                        // image and label logic that follows sees no license.
                        App.LicenseDetailsState = null;
                        App.ClearMdlState();
                        LicenseFileHelper.DeleteLicenseFile();

                        SetLicenseImageSource();
                    }
                    else if (licenseStateCommandResult.Errors.Any(x => x.ErrorMessage == "Needs Updated License."))
                    {
                        var popup = new Popup("updateLicensePopup", "Do you want to update your digital license?");
                        popup.AddText("It looks like your physical license has been updated recently. Would you like to also update your digital license? Tapping Update will remove your current license and prompt you to add a new one.");
                        // The server-side delete must succeed first; if it fails, nothing local
                        // changes. On success the cached file is removed, the sample image is
                        // shown and AddLicensePage is pushed.
                        popup.AddPositiveAction("Update", async () =>
                        {
                            var deleteLicenseSuccessful = await LicenseStateHelper.DeleteLicense(apiService);
                            if (!deleteLicenseSuccessful)
                            {
                                return;
                            }

                            LicenseFileHelper.DeleteLicenseFile();
                            SetSampleLicenseImageSource();
                            await Navigation.PushAsync(App.Resolve<AddLicensePage>());
                            App.Logger.Log(
                                message: "Updating License",
                                properties: new Dictionary<string, string> { { "User", App.CurrentUserState.EmailAddress } });
                        }, true);
                        // Dismissing counts as an error, so the button offers Refresh and the next
                        // refresh loads with a dialog.
                        popup.AddDismiss(() =>
                        {
                            this.licenseRequestHasError = true;
                            this.shouldShowLoadingDialog = true;
                        });
                        await popup.Show();
                    }
                    else
                    {
                        await DisplayApiErrorMessage("Error Validating License Info");
                    }

                    return;
                }

                if (App.LicenseDetailsState.IsUpToDate())
                {
                    return;
                }

                // Reached only when the license state call succeeded without errors and the stored
                // details are out of date.
                ShowLoading("Retrieving License Details...");

                var licenseDetailsStateSucceeded = await LicenseStateHelper.RefreshLicenseDetailsState(apiService, false, false);
                HideLoading();

                if (!licenseDetailsStateSucceeded)
                {
                    await DisplayApiErrorMessage("Error Retrieving License Details");
                }
            }
        }

        /// <summary>
        /// The user sees the same message whatever errorType is. errorType goes only to the log,
        /// with the user's email, or an empty string when there is no current user.
        /// </summary>
        private async Task DisplayApiErrorMessage(string errorType)
        {
            this.licenseRequestHasError = true;
            this.shouldShowLoadingDialog = true;
            var errorMessage = "Your license information is taking longer than we thought getting through the Silicon Bayou. Wait a few minutes and give it another shot.";
            await DialogService.ShowError(errorMessage);
            App.Logger.LogError(
                errorType,
                properties: new Dictionary<string, string> { { "User", App.CurrentUserState?.EmailAddress ?? string.Empty } });
        }

        /// <summary>
        /// Sources are tried in order: the sample image when license or details state is missing,
        /// the cached file when it exists, and otherwise a download through CacheLicenseFile
        /// followed by another file check.
        /// </summary>
        private async Task SetLicenseImageSource()
        {
            // Cleared first so that only the sample branch leaves it true; Refresh reads it to
            // decide whether to load the image a second time.
            this.IsShowingSampleImage = false;
            ShowLoading("Generating Secure License Image...");

            if (App.LicenseState == null || App.LicenseDetailsState == null)
            {
                SetSampleLicenseImageSource();
                this.IsShowingSampleImage = true;
                HideLoading();
                return;
            }

            if (LicenseFileHelper.LicenseFileExists())
            {
                LicenseImageSource = ImageSource.FromFile(LicenseFileHelper.GetLicenseFilePath());
                HideLoading();
                return;
            }

            var result = await LicenseFileHelper.CacheLicenseFile(apiService, false, false);
            // The error dialog appears only when the download failed while online. Offline with no
            // file, result is false and App.IsOnline is false, so no dialog appears, but the
            // missing-file branch below still sets licenseRequestHasError and the button offers
            // Refresh.
            if (!result && App.IsOnline)
            {
                this.licenseRequestHasError = true;
                this.shouldShowLoadingDialog = true;
                var errorMessage = "Your license information is taking longer than we thought getting through the Silicon Bayou. Wait a few minutes and give it another shot.";

                DialogService.ShowError(errorMessage);
                App.Logger.LogError(
                    "Error Rendering License Image",
                    properties: new Dictionary<string, string> { { "User", App.CurrentUserState?.EmailAddress ?? string.Empty } });
            }

            if (LicenseFileHelper.LicenseFileExists())
            {
                LicenseImageSource = ImageSource.FromFile(LicenseFileHelper.GetLicenseFilePath());
            }
            else
            {
                licenseRequestHasError = true;
            }

            HideLoading();
        }

        /// <summary>
        /// Anything other than the Refresh and Renew labels, such as Add License or Purchase
        /// License, sends the add-license navigation message. Navigation for both messages is
        /// handled by their subscribers.
        /// </summary>
        private async void ExecuteLicenseAction(object command)
        {
            if (this.LicenseButtonText == RefreshText)
            {
                await RefreshWithDialogLoading();
            }
            else if (this.LicenseButtonText == RenewText)
            {
                MessagingCenter.Send(App.MessageCenterSubscriber, "NavigateToSettingsRenewTab");
            }
            else
            {
                MessagingCenter.Send(App.MessageCenterSubscriber, "NavigateToAddLicensePage");
            }
        }

        /// <summary>
        /// In inline mode the message stays in LicenseStatusText until UpdateLabelsAndButtonStates
        /// replaces it, which happens only for a purchased license.
        /// </summary>
        private void ShowLoading(string message)
        {
            if (this.shouldShowLoadingDialog)
            {
                DialogService.ShowLoading(message);
                this.dialogLoadingShowing = true;
            }
            else
            {
                this.LicenseStatusText = message;
            }
        }

        private async Task ExecuteMdlCommand()
        {
            // Every feature tile first requires a license. This check is repeated inline here and
            // in ExecuteRaldeviaCommand instead of calling IsValidCredentialState, so these two
            // tiles do not wait for the credential summary.
            if (App.LicenseState == null)
            {
                await DialogService.ShowAlert("Add License", "You must add a valid Driver's License before accessing this feature", "Close");
                return;
            }

            // Without Mdl data the onboarding page opens, but not during a refresh, when that data
            // may still arrive. Existing Mdl data opens the share page even during a refresh.
            if (App.LicenseMdl == null)
            {
                // Block until license data is fresh
                if (this.isRefreshingHomepageData)
                {
                    await DialogService.ShowAlert("Refreshing Data", $"Your license data is refreshing. Please try again when completed.", "Close");
                    return;
                }

                await this.Navigation.PushAsync(App.Resolve<MdlOnboardingPage>(), false);
            }
            else
            {
                await this.Navigation.PushAsync(App.Resolve<MdlSharePage>(), false);
            }
        }

        private async Task ExecuteRaldeviaCommand()
        {
            if (App.LicenseState == null)
            {
                await DialogService.ShowAlert("Add License", "You must add a valid Driver's License before accessing this feature", "Close");
                return;
            }

            await this.Navigation.PushAsync(App.Resolve<WildLifePage>(), false);
        }

        private async Task ExecuteConcealedCarryPermitCommand()
        {
            if (await this.IsValidCredentialState())
            {
                // Each credential tile opens its existing-items page when the last fetched summary
                // has items, and its disclaimer page otherwise. The summary is not re-fetched
                // here.
                if (this.CredentialSummary.ConcealedCarryPermit.HasItems)
                {
                    await this.Navigation.PushAsync(App.Resolve<ConcealedCarryPermitDetailsPage>(), false);
                }
                else
                {
                    await this.Navigation.PushAsync(App.Resolve<ConcealedCarryPermitDisclaimerPage>(), false);
                }
            }
        }

        private async Task ExecuteHealthCardCommand()
        {
            if (await this.IsValidCredentialState())
            {
                if (this.CredentialSummary.HealthCard.HasItems)
                {
                    await this.Navigation.PushAsync(App.Resolve<HealthCardListPage>(), false);
                }
                else
                {
                    await this.Navigation.PushAsync(App.Resolve<HealthCardDisclaimerPage>(), false);
                }
            }
        }

        private async Task ExecuteMedicaidCardCommand()
        {
            if (await this.IsValidCredentialState())
            {
                // More than one card opens the list page. Exactly one card triggers a fresh list
                // fetch and opens details with the first card, which is null if that fresh list
                // comes back empty.
                if (this.CredentialSummary.MedicaidCard.Count > 1)
                {
                    await this.Navigation.PushAsync(App.Resolve<MedicaidCardListPage>(), false);
                }
                else if (this.CredentialSummary.MedicaidCard.HasItems)
                {
                    var viewModel = App.Resolve<MedicaidCardDetailsPageViewModel>();
                    var medicaidCards = await this.medicaidCardService.FetchList(RequestConfig.Default);
                    viewModel.MedicaidCard = medicaidCards.FirstOrDefault();
                    await this.Navigation.PushAsync(new MedicaidCardDetailsPage(viewModel), false);
                }
                else
                {
                    await this.Navigation.PushAsync(App.Resolve<MedicaidCardDisclaimerPage>(), false);
                }
            }
        }

        private async Task ExecuteVehicleRegistrationCommand()
        {
            if (await this.IsValidCredentialState())
            {
                if (this.CredentialSummary.VehicleRegistration.HasItems)
                {
                    await this.Navigation.PushAsync(App.Resolve<VehicleRegistrationListPage>(), false);
                }
                else
                {
                    await this.Navigation.PushAsync(App.Resolve<VehicleRegistrationDisclaimerPage>(), false);
                }
            }
        }

        /// <summary>
        /// The first fetch made while a license exists uses RequestConfig.Background, and later
        /// fetches use Default. The flag is set before the first fetch is awaited, so tiles pass
        /// IsValidCredentialState and read the empty initial summary until the fetch completes.
        /// </summary>
        private async Task UpdateCredentialSummary()
        {
            if (isCredentialSummaryInitialized)
            {
                // && binds tighter than ||, so the reset happens when the license is missing, or
                // when details are missing and the summary has items. Example: license present,
                // details null and summary empty goes to the else branch and fetches.
                if (App.LicenseState == null || App.LicenseDetailsState == null && CredentialSummary.HasItems)
                {
                    // reset credential state if License is no longer valid
                    this.CredentialSummary = new CredentialSummaryModel();
                    isCredentialSummaryInitialized = false;
                }
                else
                {
                    this.CredentialSummary = await this.credentialService.GetSummary(RequestConfig.Default);
                }
            }
            else
            {
                // Without a license nothing is fetched and the flag stays false until a later call
                // finds one.
                if (App.LicenseState != null)
                {
                    isCredentialSummaryInitialized = true;
                    this.CredentialSummary = await this.credentialService.GetSummary(RequestConfig.Background);
                }
            }
        }

        /// <summary>
        /// The license check comes first, so a user without a license sees the add-license alert
        /// rather than the loading alert.
        /// </summary>
        private async Task<bool> IsValidCredentialState()
        {
            if (App.LicenseState == null)
            {
                await DialogService.ShowAlert("Add License", "You must add a valid Driver's License before accessing this feature", "Close");
                return false;
            }

            if (!this.isCredentialSummaryInitialized)
            {
                await DialogService.ShowAlert("Gathering Data", "We're still loading your credentials. Please try again in a few seconds.", "Close");
                return false;
            }

            return true;
        }

        private void SetFeatureFlagBindings()
        {
            // A missing config counts as every feature being disabled.
            this.IsVREnabled = App.ConfigState?.VRAllowed ?? false;
            this.IsMCOEnabled = App.ConfigState?.MCOAllowed ?? false;
            this.IsMdlEnabled = App.ConfigState?.MdlAllowed ?? false;
        }

        /// <summary>
        /// Does nothing when ShowLoading wrote inline status text instead of opening a dialog.
        /// </summary>
        private void HideLoading()
        {
            if (this.dialogLoadingShowing)
            {
                DialogService.HideLoading();
                this.dialogLoadingShowing = false;
            }
        }

        private void SubscribeToMessages()
        {
            MessagingCenter.Subscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber, "ConfigStateSynced", subscriber =>
                {
                    SetFeatureFlagBindings();
                });
        }

        private void UnsubscribeToMessages()
        {
            MessagingCenter.Unsubscribe<GenericMessageCenterSubscriber>(App.MessageCenterSubscriber, "ConfigStateSynced");
        }
    }
}
