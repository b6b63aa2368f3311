/*
 * View model for a vehicle registration list page that sorts registrations into three bound lists
 * (active, ineligible, removed by user) and keeps an empty-state flag for each. On first load, or
 * while onboarding, it provisions every registration, compares the result with the cached list by
 * ReferenceId, and shows either a not-found popup or a success popup. Otherwise it rebuilds the
 * lists from cached details and may show not-found or disassociation dialogs. A MessagingCenter
 * subscription lets other pages ask this page to recover a registration. It is dropped in
 * OnDisappearing and taken again in OnReturning, so the subscribe and unsubscribe calls must stay
 * paired.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Buttons;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Controls.Popups.VehicleRegistrations;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Features.VehicleRegistration.Helpers;
using GarviRex.Forms.Features.VehicleRegistration.Services;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Services;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.List
{
    /// <summary>
    /// Hands the registration service to the base class and also keeps its own reference. The base
    /// class supplies ProvisionAll, Provision, Navigation, IsLoading and DialogService.
    /// </summary>
    public class VehicleRegistrationListPageViewModel : BaseVehicleRegistrationPageViewModel
    {
        private string errorPrefix;
        private bool isOnboarding;
        private bool isRefreshing;

        private bool isAddedEmpty;
        private bool isRemovedEmpty;
        private bool isIneligibleEmpty;

        private bool hasDisassociation;
        private bool hasNotFoundErrors;
        private readonly IOpenUrlService openUrlService;
        private readonly IVehicleRegistrationService registrationService;

        /// <summary>
        /// The three collections start empty, so bound views have a non-null source before the
        /// first load; SplitVRList later replaces each one whole rather than editing it.
        /// </summary>
        private ObservableCollection<VehicleRegistrationListItemViewModel> addedVehicleRegistrations =
            new ObservableCollection<VehicleRegistrationListItemViewModel>();

        private ObservableCollection<VehicleRegistrationListItemViewModel> removedVehicleRegistrations =
            new ObservableCollection<VehicleRegistrationListItemViewModel>();

        private ObservableCollection<VehicleRegistrationListItemViewModel> ineligibleVehicleRegistrations =
            new ObservableCollection<VehicleRegistrationListItemViewModel>();

        public VehicleRegistrationListPageViewModel(IOpenUrlService openUrlService,
            IVehicleRegistrationService registrationService) : base(registrationService)
        {
            this.openUrlService = openUrlService;
            this.registrationService = registrationService;

            // LinkCommand and RefreshCommand both run Refresh, so either one re-provisions and
            // always ends with a popup.
            this.LinkCommand = new AsyncCommand(Refresh);
            this.RefreshCommand = new AsyncCommand(Refresh);
            this.OpenMenuCommand = new AsyncCommand(OpenMenu);

            // This subscription holds this instance as the subscriber; it is dropped while the
            // page is hidden (OnDisappearing) and taken again when it shows (OnReturning), so a
            // list page left behind doesn't re-add a registration a second time.
            this.SubscribeToRecover();
        }

        private void SubscribeToRecover()
        {
            // The handler is keyed by the sender type, the argument type and the message name.
            // OnDisappearing must pass the same three values, or the subscription stays alive.
            MessagingCenter.Subscribe<GenericMessageCenterSubscriber, VehicleRegistrationViewModel>(
                this,
                "RecoverVehicleRegistration",
                async (sender, arg) => { await this.RecoverVehicleRegistration(arg); });
        }

        public override Task OnDisappearing()
        {
            MessagingCenter.Unsubscribe<GenericMessageCenterSubscriber, VehicleRegistrationViewModel>(this, "RecoverVehicleRegistration");
            return base.OnDisappearing();
        }

        public ICommand LinkCommand { get; set; }
        public ICommand RefreshCommand { get; set; }
        public ICommand OpenMenuCommand { get; set; }

        /// <summary>
        /// The setter swaps the entire collection and raises PropertyChanged. Bindings depend on
        /// this because SplitVRList assigns new collections instead of changing the existing ones.
        /// </summary>
        public ObservableCollection<VehicleRegistrationListItemViewModel> AddedVehicleRegistrations
        {
            get => this.addedVehicleRegistrations;
            set
            {
                this.addedVehicleRegistrations = value;
                OnPropertyChanged(nameof(AddedVehicleRegistrations));
            }
        }

        public ObservableCollection<VehicleRegistrationListItemViewModel> RemovedVehicleRegistrations
        {
            get => this.removedVehicleRegistrations;
            set
            {
                this.removedVehicleRegistrations = value;
                OnPropertyChanged(nameof(RemovedVehicleRegistrations));
            }
        }

        public ObservableCollection<VehicleRegistrationListItemViewModel> IneligibleVehicleRegistrations
        {
            get => this.ineligibleVehicleRegistrations;
            set
            {
                this.ineligibleVehicleRegistrations = value;
                OnPropertyChanged(nameof(IneligibleVehicleRegistrations));
            }
        }

        public bool IsOnboarding
        {
            get => this.isOnboarding;
            set
            {
                this.isOnboarding = value;
                OnPropertyChanged(nameof(IsOnboarding));
            }
        }

        public bool IsRefreshing
        {
            get => this.isRefreshing;
            set
            {
                this.isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }

        public bool IsAddedEmpty
        {
            get => this.isAddedEmpty;
            set
            {
                this.isAddedEmpty = value;
                OnPropertyChanged(nameof(IsAddedEmpty));
            }
        }

        public bool IsRemovedEmpty
        {
            get => this.isRemovedEmpty;
            set
            {
                this.isRemovedEmpty = value;
                OnPropertyChanged(nameof(IsRemovedEmpty));
            }
        }

        public bool IsIneligibleEmpty
        {
            get => this.isIneligibleEmpty;
            set
            {
                this.isIneligibleEmpty = value;
                OnPropertyChanged(nameof(IsIneligibleEmpty));
            }
        }

        /// <summary>
        /// Fixed text for the empty state; it does not depend on which list is empty.
        /// </summary>
        public string NoVehiclesText
        {
            get =>
                "No vehicle registrations are currently listed. Tap the text below to search for your vehicle registration(s).";
        }

        /// <summary>
        /// The full provisioning path runs while onboarding or until the app-wide flag is set. The
        /// flag is set only after FindMyVehicles returns, so later visits to any list page read
        /// cached data instead.
        /// </summary>
        public override async Task OnInitialize()
        {
            if (this.IsOnboarding || App.HasPerformedVehicleListRefresh == false)
            {
                await this.FindMyVehicles();
                App.HasPerformedVehicleListRefresh = true;
            }
            else
            {
                // This path also recomputes the three empty flags through SplitVRList or the
                // empty-result branches.
                await SetVehicleRegistrationItemSource(RequestConfig.CachedWithLoading);

                // The not-found dialog is awaited before the disassociation check, so when both
                // flags are set the user sees two dialogs in sequence.
                if (this.hasNotFoundErrors)
                {
                    await DialogService.ShowError(
                        $"{errorPrefix} could no longer be found and has been removed from your GarviRex account. If this doesn't seem correct, please contact your local OMV for further assistance.",
                        "Update Failed", "Close", null);
                }

                if (this.hasDisassociation)
                {
                    await DialogService.ShowError(
                        $"{errorPrefix} has been disassociated from your GarviRex account. This may be due to a flag or title change. If this doesn't seem correct, please contact your local OMV for further assistance.",
                        "Registration Removed", "Close", null);

                    // The page pops to root only after the disassociation dialog, and only when a
                    // list is null or all three are empty. For example, counts 0/0/0 pop, while
                    // 0/1/0 stay because one ineligible item remains.
                    if (this.AddedVehicleRegistrations == null ||
                        this.IneligibleVehicleRegistrations == null ||
                        this.RemovedVehicleRegistrations == null ||
                        (this.AddedVehicleRegistrations?.Count == 0
                         && this.IneligibleVehicleRegistrations?.Count == 0
                         && this.RemovedVehicleRegistrations?.Count == 0))
                    {
                        await this.Navigation.PopToRootAsync();
                    }
                }
            }
        }

        /// <summary>
        /// The subscription is taken again first, pairing with the unsubscribe in OnDisappearing.
        /// The page then either runs full initialization or reloads with RequestConfig.Cached
        /// instead of the CachedWithLoading used elsewhere.
        /// </summary>
        public override async Task OnReturning()
        {
            this.SubscribeToRecover();
            if (!this.IsInitialized)
            {
                await this.OnInitialize();
            }
            else
            {
                await SetVehicleRegistrationItemSource(RequestConfig.Cached);
            }
        }

        /// <summary>
        /// FindMyVehicles toggles IsLoading internally before its popups open, and this method
        /// clears it again after they finish. Passing true makes the success popup appear even when
        /// nothing changed.
        /// </summary>
        private async Task Refresh()
        {
            this.IsLoading = true;
            await FindMyVehicles(true);
            this.IsLoading = false;
        }

        private async Task OpenMenu()
        {
            // Builds a menu with a support-request page, an FAQ link and a dismiss action.
            var menu = new FindVehiclesMenuPopup("vehicleRegFindPopup");

            menu.AddPositiveAction("Submit Support Request", async () => { await this.Navigation.PushAsync(App.Resolve<VehicleRegistrationSupportRequest>()); });

            menu.AddPositiveAction("FAQs", async () =>
            {
                // If the URL service reports failure, an error dialog gives the support address as
                // plain text instead.
                if (!await this.openUrlService.Open("https://garvirex.example/support/#faq-vehicleregistration"))
                {
                    await DialogService.ShowError(
                        "It looks like there was an error opening our support link. Please visit www.garvirex.example/support for further help.",
                        "Oops", "Close", null, false);
                }
            });

            menu.AddDismiss();

            await menu.Show();
        }

        /// <summary>
        /// The cached list is read before ProvisionAll, so the later comparison is between the
        /// state before provisioning and the new result. The loading overlay covers only these two
        /// calls; popups appear after it is hidden.
        /// </summary>
        private async Task FindMyVehicles(bool isRefresh = false)
        {
            SetIsLoading(true);

            var cachedVehicles = await this.vehicleRegistrationService.FetchList(RequestConfig.Cached);

            var list = await this.ProvisionAll();

            SetIsLoading(false);

            // Only a null result counts as not found. A non-null empty list continues on and can
            // produce "We found 0" in the success popup.
            if (list == null)
            {
                var errorPopup = new Popup("vehicleRegistrationNotFoundPopup", "No Registrations Found")
                {
                    IsLargePopup = true
                };
                var message = "At this time, we couldn't locate any vehicle registrations associated with your license. This could be caused by a variety of issues such as driver name mismatch or registration status. \n\nPlease verify that the name on your registration matches the name on your driver's license and try again. If the problem persists, use the button below to start a support request with our team.";

                errorPopup.AddText(message);
                errorPopup.AddActionButton(new NegativeButton()
                {
                    Text = "Submit Support Request"
                }, async () => { await this.Navigation.PushAsync(App.Resolve<VehicleRegistrationSupportRequest>()); });

                // Dismiss closes only this popup; the support button pushes a page and leaves
                // dismissing to the popup's own handling.
                errorPopup.AddPositiveAction("Dismiss", () => errorPopup.Dismiss());

                await errorPopup.Show();

                // All three flags are set so every tab shows its empty state after the popup
                // closes.
                this.IsAddedEmpty = true;
                this.IsRemovedEmpty = true;
                this.IsIneligibleEmpty = true;

                return;
            }

            // Removes the page with this AutomationId from the navigation stack if it is present,
            // so back navigation from this page no longer lands on it.
            var consentPage = this.Navigation.NavigationStack.FirstOrDefault(x =>
                x.AutomationId == "concealedCarryPermitDisclaimerPage");

            if (consentPage != null)
            {
                this.Navigation.RemovePage(consentPage);
            }

            SplitVRList(list);

            // The add and remove lists are set differences on ReferenceId. For example, cached
            // {A,B} and new {B,C} give add {C} and remove {A}. With a null or empty cache, both
            // lists stay empty.
            var vehiclesToAdd = new List<Guid?>();
            var vehiclesToRemove = new List<Guid?>();

            if (cachedVehicles != null && cachedVehicles.Count > 0)
            {
                var newIdList = list.Select(x => x.ReferenceId).ToList();
                var cachedIdList = cachedVehicles.Select(x => x.ReferenceId).ToList();

                vehiclesToAdd = newIdList.Except(cachedIdList).ToList();
                vehiclesToRemove = cachedIdList.Except(newIdList).ToList();
            }

            // Returns silently only when a non-empty cache existed, this is not a refresh, and
            // nothing was added or removed. The first provisioning, with an empty cache, always
            // reaches the success popup.
            if (cachedVehicles?.Count > 0 && !isRefresh && !vehiclesToAdd.Any() && !vehiclesToRemove.Any())
            {
                return;
            }

            var successPopup = new Popup("successPopup", "Success")
            {
                IsLargePopup = true
            };

            // The total counts active and ineligible items and leaves out registrations removed by
            // the user.
            var totalVehicleRegistrations = this.AddedVehicleRegistrations.Count +
                                            this.IneligibleVehicleRegistrations.Count;

            // The two counts are equal only when the ineligible list is empty. For example, 3
            // active and 0 ineligible give total 3 and the first message; 3 active and 1
            // ineligible give total 4 and the ineligible explanation.
            if (totalVehicleRegistrations == this.AddedVehicleRegistrations.Count)
            {
                successPopup.AddText(
                    $"We found {totalVehicleRegistrations} vehicle registration(s).");
                successPopup.AddText(
                    "If you are missing a vehicle that is registered in your name, use the button below to start a support request with our team.");
                successPopup.AddActionButton(new NegativeButton()
                {
                    Text = "Submit Support Request"
                },
                    async () =>
                    {
                        await this.Navigation
                            .PushAsync(App.Resolve<VehicleRegistrationSupportRequest>());
                    });
            }
            else
            {
                successPopup.AddText(
                    $"We found {totalVehicleRegistrations} vehicle registrations, but not all registrations are eligible to be used in GarviRex. " +
                    "\n\nReview the 'Ineligible' tab to see the vehicles in question, and if you feel an error has been made, open the menu using the icon in the top right and submit a support request.");
            }

            successPopup.AddPositiveAction("Dismiss",
                () => successPopup.Dismiss());

            await successPopup.Show();
        }

        /// <summary>
        /// A null or empty result and a result with no VIN-bearing entries both end in the same
        /// all-empty state without touching the existing collections.
        /// </summary>
        private async Task SetVehicleRegistrationItemSource(RequestConfig config)
        {
            var vehicleRegistrations = await this.registrationService.FetchListDetails(config);

            if (vehicleRegistrations == null || !vehicleRegistrations.Any())
            {
                this.IsAddedEmpty = true;
                this.IsIneligibleEmpty = true;
                this.IsRemovedEmpty = true;
                return;
            }

            // filter out all records without a vin, as those should never really exist
            vehicleRegistrations = vehicleRegistrations.Where(x => !string.IsNullOrEmpty(x.VIN)).ToList();

            // This second check is needed because the VIN filter can remove every entry.
            if (!vehicleRegistrations.Any())
            {
                this.IsAddedEmpty = true;
                this.IsIneligibleEmpty = true;
                this.IsRemovedEmpty = true;
                return;
            }

            this.SplitVRList(vehicleRegistrations);
        }

        /// <summary>
        /// IsRemovedByUser takes priority, so each registration lands in exactly one list. For
        /// example, an item that is both ineligible and removed appears only under Removed. Each
        /// list is sorted by expiration date ascending, then renewal-eligible items before others,
        /// then by oldest LastUpdatedDateUtc. Every item is wrapped with this page's Navigation.
        /// </summary>
        private void SplitVRList(List<VehicleRegistrationViewModel> list)
        {
            this.AddedVehicleRegistrations = new ObservableCollection<VehicleRegistrationListItemViewModel>(list
                .Where(x => !x.ShowAsIneligible && !x.IsRemovedByUser).OrderBy(x => x.ExpirationDate)
                .ThenByDescending(x => x.IsEligibleForRenewal).ThenBy(x => x.LastUpdatedDateUtc)
                .Select(x => new VehicleRegistrationListItemViewModel(this.Navigation, x)).ToList());

            this.IneligibleVehicleRegistrations = new ObservableCollection<VehicleRegistrationListItemViewModel>(list
                .Where(x => x.ShowAsIneligible && !x.IsRemovedByUser).OrderBy(x => x.ExpirationDate)
                .ThenByDescending(x => x.IsEligibleForRenewal).ThenBy(x => x.LastUpdatedDateUtc)
                .Select(x => new VehicleRegistrationListItemViewModel(Navigation, x)).ToList());

            this.RemovedVehicleRegistrations = new ObservableCollection<VehicleRegistrationListItemViewModel>(list
                .Where(x => x.IsRemovedByUser).OrderBy(x => x.ExpirationDate).ThenByDescending(x => x.IsEligibleForRenewal)
                .ThenBy(x => x.LastUpdatedDateUtc).Select(x => new VehicleRegistrationListItemViewModel(this.Navigation, x))
                .ToList());

            // The empty flags are derived from the new collections, so the tabs match the split
            // just made.
            this.IsAddedEmpty = !this.AddedVehicleRegistrations.Any();
            this.IsIneligibleEmpty = !this.IneligibleVehicleRegistrations.Any();
            this.IsRemovedEmpty = !this.RemovedVehicleRegistrations.Any();
        }

        /// <summary>
        /// Ignores the request while a load is running; otherwise it delegates navigation to the
        /// helper.
        /// </summary>
        private async Task ExecuteLinkCommand()
        {
            if (this.IsLoading)
            {
                return;
            }

            await VehicleRegistrationNavigationHelper.NavigateToLinkVehicleRegistrationPage(this.Navigation);
        }

        /// <summary>
        /// Called from the message handler. It provisions the single registration, then rebuilds
        /// all three lists from cached details so the recovered item moves out of the Removed list.
        /// </summary>
        public async Task RecoverVehicleRegistration(VehicleRegistrationViewModel vehicleRegistration)
        {
            await this.Provision(vehicleRegistration, RequestConfig.CachedWithLoading);
            await SetVehicleRegistrationItemSource(RequestConfig.CachedWithLoading);
        }

        /// <summary>
        /// Turning loading on also clears the empty flags so empty-state views hide during the
        /// load. Turning it off leaves the flags alone; the caller sets them afterwards.
        /// </summary>
        private void SetIsLoading(bool isLoading)
        {
            if (isLoading)
            {
                this.IsLoading = true;

                this.IsAddedEmpty = false;
                this.IsIneligibleEmpty = false;
                this.IsRemovedEmpty = false;

                DialogService.ShowLoading();
            }
            else
            {
                this.IsLoading = false;
                DialogService.HideLoading();
            }
        }
    }
}
