/*
 * Drives the dashboard home page by keeping the license image, the status and overlay text and the
 * action button in step with the license state held on App, and by gating navigation to the
 * credential features. Refresh runs the main path: it sets the license image, refreshes license
 * state and details from the API, fetches the credential list in the background, sets the image
 * again if the sample is still showing, may push the add-license page, and then recomputes the
 * labels. The private flags tie these steps together. Error paths set licenseRequestHasError and
 * shouldShowLoadingDialog, UpdateLabelsAndButtonStates reads and clears the error flag, and
 * ShowLoading and HideLoading use the other two flags to choose between a modal dialog and inline
 * status text.
 */
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Features.ConcealedCarryPermit.Pages.Details;
using GarviRex.Forms.Features.ConcealedCarryPermit.Pages.Disclaimer;
using GarviRex.Forms.Features.License;
using GarviRex.Forms.Features.License.Extensions;
using GarviRex.Forms.Features.Users;
using GarviRex.Forms.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using CommunityCommand = Xamarin.CommunityToolkit.ObjectModel.AsyncCommand;
using CommunityToolkitCommand = Xamarin.CommunityToolkit.ObjectModel;

namespace GarviRex.Forms.Features.Dashboard
{
	public class HomePageViewModel : BaseViewModel
	{
        private string licenseOverlayText;
		private string licenseButtonText;
		private string licenseStatusText;
        private bool licenseActionVisible;
        /// <summary>
        /// Set only when ShowLoading actually opened the modal dialog, so HideLoading never closes
        /// a dialog this class did not open.
        /// </summary>
        private bool dialogLoadingShowing;
        /// <summary>
        /// When true, ShowLoading opens a modal dialog; when false, the message goes into
        /// LicenseStatusText instead. Error paths set it so the next refresh shows its progress in
        /// a dialog.
        /// </summary>
        private bool shouldShowLoadingDialog;
        /// <summary>
        /// Raised by any failed API, image or popup-dismiss path. It stops Refresh from pushing the
        /// add-license page, and UpdateLabelsAndButtonStates clears it after showing the Refresh
        /// button once.
        /// </summary>
        private bool licenseRequestHasError;
        private bool isShowingSampleImage;
        /// <summary>
        /// While true, UpdateLabelsAndButtonStates returns without touching any label, so
        /// half-refreshed state is never shown.
        /// </summary>
        private bool isRefreshingHomepageData;
        private ImageSource licenseImageSource;
        private bool hasHealthCard;
        /// <summary>
        /// True only during the background credential fetch in Refresh. OnAppearing skips its
        /// cached fetch, and IsValidCredentialState blocks credential navigation while it is set.
        /// </summary>
        private bool isFetchingLaunchCredentials;
        private bool hasConcealedCarryPermit;
        private readonly Network.ApiService apiService;
        private readonly CredentialService credentialService;
        /// <summary>
        /// These two strings are both the button labels and the keys that ExecuteLicenseAction
        /// compares against, so changing one changes how taps are routed.
        /// </summary>
        private const string RefreshText = "Refresh";
        private const string RenewText = "Renew License";

        public HomePageViewModel(Network.ApiService apiService, CredentialService credentialService)
		{
			this.apiService = apiService;
            this.credentialService = credentialService;

            // Placeholder shown until RefreshLicenseImageSource finds a cached license file on
            // disk.
            LicenseImageSource = ImageSource.FromFile("sample_license.png");
            LicenseActionCommand = new Command(ExecuteLicenseAction, (arg) => true);
            HealthCardCommand = new Command(async () => await ExecuteHealthCardAction());
            LdwfActionCommand = new CommunityCommand(ExecuteLdwfAction);
            ConcealedCarryPermitCommand = new CommunityCommand(ExecuteConcealedCarryPermitCommand);

            // Runs synchronously with no network call, so a previously cached license shows before
            // any refresh runs.
            RefreshLicenseImageSource();
        }

        public ICommand HealthCardCommand { get; }

        public CommunityToolkitCommand.IAsyncCommand LdwfActionCommand { get; }

        public CommunityToolkitCommand.IAsyncCommand ConcealedCarryPermitCommand { get; }

        public Command LicenseActionCommand { get; }


        /// <summary>
        ///  Properties
        /// </summary>
        public string LicenseButtonText
        {
            get => licenseButtonText;
            set
            {
                licenseButtonText = value;
                OnPropertyChanged(nameof(LicenseButtonText));
            }
        }

        public bool LicenseActionVisible
        {
            get => licenseActionVisible;
            set
            {
                licenseActionVisible = value;
                OnPropertyChanged(nameof(LicenseActionVisible));
            }
        }

        public bool IsShowingSampleImage
        {
            get => isShowingSampleImage;
            set
            {
                isShowingSampleImage = value;
                OnPropertyChanged(nameof(IsShowingSampleImage));
            }
        }

        public string LicenseOverlayText
        {
            get => licenseOverlayText;
            set
            {
                licenseOverlayText = value;
                OnPropertyChanged(nameof(LicenseOverlayText));
            }
        }

        public string LicenseStatusText
        {
            get => licenseStatusText;
            set
            {
                licenseStatusText = value;
                OnPropertyChanged(nameof(LicenseStatusText));
            }
        }

        public ImageSource LicenseImageSource
        {
            get => licenseImageSource;
            set
            {
                licenseImageSource = value;
                OnPropertyChanged(nameof(LicenseImageSource));
            }
        }

        public bool IsInitialized { get; set; }


        public async Task OnAppearing()
        {
            // This avoids a second fetch of the credential list racing the background fetch that
            // Refresh starts.
            if (!isFetchingLaunchCredentials)
            {
                await SetCredentialCards(RequestConfig.Cached);
            }
        }

        public async Task RefreshWithDialogLoading()
        {
            // Forces modal loading dialogs for this refresh only. The flag is cleared afterwards
            // even if an error path set it during the refresh.
            shouldShowLoadingDialog = true;
            await Refresh();
            shouldShowLoadingDialog = false;
        }

        public async Task Refresh()
        {
            App.Logger.Log("Refreshing license");
            isRefreshingHomepageData = true;

            // This first pass uses whatever license state was loaded before the refresh, so a
            // cached image can appear before the API calls finish.
            await SetLicenseImageSource();
            await RefreshLicenseState();

            // Credentials are fetched only once a license is known, and with the background
            // request configuration.
            if (App.LicenseState != null)
            {
                isFetchingLaunchCredentials = true;
                await SetCredentialCards(RequestConfig.Background);
                isFetchingLaunchCredentials = false;
            }

            //Ensure that if multiple APIs are refreshing, the image source is always displayed
            if (IsShowingSampleImage)
            {
                await SetLicenseImageSource();
            }

            if (App.CurrentUserState != null)
            {
                App.Logger.IdentifyUser(App.CurrentUserState.EmailAddress);
            }

            // Cleared before the label update below; otherwise that call would return without
            // doing anything.
            isRefreshingHomepageData = false;

            //Check if there's an active page on the navigation stack that uses the license (i.e data preview page)
            //If so, pop to root, then push to add license page
            if (!licenseRequestHasError
                && App.LicenseState == null
                && !App.ConfigState.IsVerifyYouProCustomer
                && !NavigationHelper.IsOnStack("NavigationPage"))
            {
                // Any page on the stack marked LicenseRequired can no longer work without a
                // license, so the stack is popped to root before the add-license page is pushed.
                if (Navigation.NavigationStack.Any(
                    x => x is BaseContentPage licenseRequiredPage
                    && licenseRequiredPage.LicenseRequired))
                {
                    await Navigation.PopToRootAsync();
                }

                await Navigation.PushAsync(App.Resolve<AddLicensePage>());
            }

            UpdateLabelsAndButtonStates();
        }

        public void UpdateLabelsAndButtonStates()
        {
            // Skipped mid-refresh; Refresh calls this again once its flag is cleared.
            if (isRefreshingHomepageData)
            {
                return;
            }

            LicenseContract licenseState = App.LicenseState;

            // The checks run in order and each returns. With no license and no error the button
            // reads Add License. With an error it reads Refresh. A license that is not purchased
            // gets Purchase License. For example, a null license with the error flag set shows
            // Refresh and clears the flag, so the next call with the license still null shows Add
            // License.
            if (licenseState == null && !licenseRequestHasError)
            {
                LicenseActionVisible = true;
                LicenseButtonText = "Add License";
                LicenseOverlayText = "This app will not be accepted by law enforcement until you've added a digital license.";
                return;
            }

            if (licenseRequestHasError)
            {
                LicenseActionVisible = true;
                LicenseButtonText = RefreshText;
                LicenseOverlayText = "We ran into an issue when refreshing your license data. Please click refresh below to try again.";
                // The error is consumed here, so the Refresh label lasts only until the next label
                // update.
                licenseRequestHasError = false;
                return;
            }

            if (licenseState.IsPurchased == false)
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
                // The status text changes only in this branch; the other branches leave whatever
                // ShowLoading or an earlier update last wrote.
                LicenseStatusText = "Last updated " + RelativeTime.TimeAgo(App.LicenseState.LastUpdateDateUtc, false);

                // The button is shown again only for renewal; ExecuteLicenseAction then routes the
                // tap to the settings renew tab.
                if (licenseState.IsEligibleForRenewal == true)
                {
                    LicenseButtonText = RenewText;
                    LicenseActionVisible = true;
                }

                return;
            }
        }

        public void RefreshLicenseImageSource()
        {
            // When no file exists, the current image, which starts as the sample, is left
            // unchanged.
            if (LicenseFileHelper.LicenseFileExists()) { 
                LicenseImageSource = ImageSource.FromFile(LicenseFileHelper.GetLicenseFilePath());
            }
        }



        /// <summary>
        /// Private
        /// </summary>

        private async Task RefreshLicenseState()
        {
            App.Logger.Log("Refreshing license state");
            ShowLoading("Updating License Status...");
            // A null response is treated as a failed request; a response with errors carries the
            // reason as message text.
            var licenseResponse = await LicenseStateHelper.RefreshLicenseState(apiService, false, false);
            HideLoading();

            if (licenseResponse == null)
            {
                await DisplayApiErrorMessage("Error Retrieving License Status");
                return;
            }

            // no license was returned, so don't try to download the actual license image file
            if (licenseResponse.HasErrors)
            {
                // The match is on exact error text, so any other wording falls through to the
                // generic error branch.
                if (licenseResponse.Errors.Any(x => x.ErrorMessage == "No License Found."))
                {
                    // Clearing both states and the cached file makes SetLicenseImageSource fall
                    // back to the sample image.
                    App.LicenseState = null;
                    App.LicenseDetailsState = null;
                    LicenseFileHelper.DeleteLicenseFile();
                    SetLicenseImageSource();
                }
                else if (licenseResponse.Errors.Any(x => x.ErrorMessage == "Needs Updated License."))
                {
                    var updateLicensePopup = new Popup("updateLicensePopup", "Do you want to update your digital license?");
                    updateLicensePopup.AddText("It looks like your physical license has been updated recently. Would you like to also update your digital license? Tapping Update will remove your current license and prompt you to add a new one.");
                    // Update deletes the server-side license first and stops if that fails. Only
                    // after it succeeds does it delete the local file, show the sample image and
                    // push the add-license page.
                    updateLicensePopup.AddPositiveAction("Update", async () => 
                    {
                        bool licenseDeleted = await LicenseStateHelper.DeleteLicense(apiService);

                        if (!licenseDeleted)
                        {
                            return;
                        }

                        LicenseFileHelper.DeleteLicenseFile();
                        LicenseImageSource = ImageSource.FromFile("sample_license.png");
                        await Navigation.PushAsync(App.Resolve<AddLicensePage>());

                        App.Logger.Log("Updating License", new Dictionary<string, string>{ { "User" , App.CurrentUserState.EmailAddress } });
                    }, true);
                    // Dismissing counts as an error, so the labels show Refresh and the next
                    // refresh uses modal dialogs.
                    updateLicensePopup.AddDismiss(() => 
                    {
                        licenseRequestHasError = true;
                        shouldShowLoadingDialog = true;
                    });

                    await updateLicensePopup.Show();
                }
                else
                {
                    await DisplayApiErrorMessage("Error Validating License Info");
                }

                // Any error response returns here, so license details are never fetched without a
                // valid license state.
                return;
            }

            // Details are fetched from the API only when the cached details are not up to date.
            if (App.LicenseDetailsState.IsUpToDate())
            {
                return;
            }

            ShowLoading("Retrieving License Details...");
            bool licenseDetailsRetrieved = await LicenseStateHelper.RefreshLicenseDetailsState(apiService, false, false);
            HideLoading();

            // no details were returned, so don't try to download the actual license image file
            if (!licenseDetailsRetrieved)
            {
                await DisplayApiErrorMessage("Error Retrieving License Details");

                return;
            }
        }

        private async Task DisplayApiErrorMessage(string errorType)
        {
            // The flags are set before the awaited dialog, so they are already in place even while
            // the dialog is still open.
            licenseRequestHasError = true;
            shouldShowLoadingDialog = true;

            await DialogService.ShowError("Your license information is taking longer than we thought getting through the Silicon Bayou. Wait a few minutes and give it another shot.",
                "Well, this is embarrassing", "Close");

            // The log entry is keyed by errorType and carries the user's email, or an empty string
            // when no user state exists.
            App.Logger.LogError(errorType, new Dictionary<string, string> { { "User", App.CurrentUserState?.EmailAddress ?? string.Empty } });
        }

        private async Task SetLicenseImageSource()
        {
            // The sample flag is reset first; each return path below either sets it again or
            // leaves it false.
            IsShowingSampleImage = false;
            ShowLoading("Generating Secure License Image...");
            // Without both license state and details there is nothing to render, so the sample is
            // shown. IsShowingSampleImage then tells Refresh to call this again once the state has
            // been refreshed.
            if (App.LicenseState == null || App.LicenseDetailsState == null)
            {
                LicenseImageSource = ImageSource.FromFile("sample_license.png");
                IsShowingSampleImage = true;
                HideLoading();
                return;
            }

            // A cached file is used as is, with no download.
            if (LicenseFileHelper.LicenseFileExists())
            {
                LicenseImageSource = ImageSource.FromFile(LicenseFileHelper.GetLicenseFilePath());
                HideLoading();

                return;
            }

            // A failed download is reported only while online; offline it is not reported here,
            // and the file check below still sets the error flag.
            if (!await LicenseFileHelper.CacheLicenseFile(apiService, false, false) && App.IsOnline)
            {
                licenseRequestHasError = true;
                shouldShowLoadingDialog = true;

                DialogService.ShowError("Your license information is taking longer than we thought getting through the Silicon Bayou. Wait a few minutes and give it another shot.",
                    "Well, this is embarrassing", "Close");

                App.Logger.LogError("Error Rendering License Image", new Dictionary<string, string> { { "User", App.CurrentUserState?.EmailAddress ?? string.Empty } });
            }

            // The file is checked again whatever the download result was, so a file written
            // despite a reported failure is still shown.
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

        private async void ExecuteLicenseAction(object command)
        {
            // Routing follows the current button label: Refresh reruns the refresh with dialogs,
            // Renew goes to the settings renew tab, and Add License or Purchase License both go to
            // the add-license page.
            if (LicenseButtonText == RefreshText)
            {
                await RefreshWithDialogLoading();
            }
            else if (LicenseButtonText == RenewText)
            {
                MessagingCenter.Send(App.MessageCenterSubscriber, MessageCenterKeys.NavigateToSettingsRenewTab);
            }
            else
            {
                MessagingCenter.Send(App.MessageCenterSubscriber, MessageCenterKeys.NavigateToAddLicensePage);
            }
        }

        private void ShowLoading(string message)
        {
            // With the dialog flag off, progress appears inline as status text, which
            // UpdateLabelsAndButtonStates may later overwrite.
            if (shouldShowLoadingDialog)
            {
                DialogService.ShowLoading(message);
                dialogLoadingShowing = true;
                return;
            }

            LicenseStatusText = message;
        }

        private async Task ExecuteLdwfAction()
        {
            // This feature needs only a license; it does not wait for the credential fetch as the
            // other features do.
            if (App.LicenseState == null)
            {
                await DialogService.ShowAlert("Add License", "You must add a valid Driver's License before accessing this feature", "Close");
                return;
            }

            await Navigation.PushAsync(App.Resolve<Features.WildLife.WildLifePage>(), false);
        }

        private async Task ExecuteConcealedCarryPermitCommand()
        {
            // IsValidCredentialState has already shown its own alert when it returns false.
            if (!await IsValidCredentialState())
            {
                return;
            }

            // The flag comes from the last SetCredentialCards run, so a missing permit leads to
            // the disclaimer page.
            if (hasConcealedCarryPermit)
            {
                await Navigation.PushAsync(App.Resolve<ConcealedCarryPermitDetailsPage>(), false);
                return;
            }

            await Navigation.PushAsync(App.Resolve<ConcealedCarryPermitDisclaimerPage>(), false);
        }

        private async Task<bool> IsValidCredentialState()
        {
            // The license check runs first, so a user with no license sees the add-license alert
            // rather than the loading alert.
            if (App.LicenseState == null)
            {
                await DialogService.ShowAlert("Add License", "You must add a valid Driver's License before accessing this feature", "Close");
                return false;
            }

            if (isFetchingLaunchCredentials)
            {
                await DialogService.ShowAlert("Gathering Data", "We're still loading your credentials. Please try again in a few seconds.", "Close");
                return false;
            }

            return true;
        }

        private async Task ExecuteHealthCardAction()
        {
            if (!await IsValidCredentialState())
            {
                return;
            }

            // Goes to the card list when a health card is known, and to the disclaimer otherwise.
            if (hasHealthCard)
            {
                await Navigation.PushAsync(App.Resolve<Features.HealthCard.Pages.HealthCards.HealthCardListPage>(), false);
                return;
            }

            await Navigation.PushAsync(App.Resolve<Features.HealthCard.Pages.Disclaimer.HealthCardDisclaimerPage>(), false);
        }

        private void HideLoading()
        {
            // Does nothing when status was shown inline, so every ShowLoading call can be paired
            // with this call safely.
            if (dialogLoadingShowing)
            {
                DialogService.HideLoading();
                dialogLoadingShowing = false;
            }
        }

        private async Task SetCredentialCards(RequestConfig config)
        {
            List<CredentialCacheModel> credentialStates = await credentialService.FetchCredentialList(config);

            // A null list leaves both credential flags as they were, so a failed fetch keeps the
            // last known state.
            if (credentialStates == null)
            {
                return;
            }

            hasConcealedCarryPermit = credentialStates.Count(x => 
                x.Type == GarviRex.Common.Unified.Features.Credentials.CredentialType.LAConcealedCarryPermit) > 0;

            // The health card flag is also set by a COVID health card state with a non-empty Jws,
            // even when the list holds no health card entry.
            hasHealthCard = credentialStates.Count(x => 
                x.Type == GarviRex.Common.Unified.Features.Credentials.CredentialType.LAHealthCard) > 0
                    || (App.CovidHealthCardState != null && !string.IsNullOrEmpty(App.CovidHealthCardState.Jws));
        }
    }
}
