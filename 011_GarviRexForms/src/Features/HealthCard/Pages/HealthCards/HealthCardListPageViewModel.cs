/*
 * Loads a user's SMART Health Cards into a bindable list and handles the actions the page offers
 * on them. On appearing, it either migrates a legacy card held in App.CovidHealthCardState or
 * fetches cards from the health card service, wrapping each in a SmartHealthCardViewModel. Popup
 * menus route to export, refresh, remove, retrieve-own-card, add-dependent and assistance actions;
 * the per-card ones read SelectedHealthCard, so a card must be selected before they run.
 * Provisioning goes through the base class's Provision and ProvisionSelf, and the list is rebuilt
 * through GetHealthCards afterwards. The isExporting and isInitialized flags let OnAppearing skip
 * reloading when the page shows again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Features.HealthCard.Domain;
using GarviRex.Forms.Features.LINKS;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.HealthCards;
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Features.HealthCard.Pages.Dependent;
using GarviRex.Forms.Features.HealthCard.Services;
using GarviRex.Forms.Helpers;
using static GarviRex.Forms.Helpers.Constants;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.HealthCard.Pages.HealthCards
{
    public class HealthCardListPageViewModel : HealthCardBaseViewModel
    {
        private SmartHealthCardViewModel selectedHealthCard;
        private readonly IHealthCardService healthCardService;
        private readonly ICredentialService credentialService;

        /// <summary>
        /// Starts empty so bindings have a collection before the first fetch; GetHealthCards
        /// replaces it whole, while ExecuteRemove edits it in place and relies on its change
        /// notifications.
        /// </summary>
        private ObservableCollection<SmartHealthCardViewModel> healthCards = new ObservableCollection<SmartHealthCardViewModel>();

        /// <summary>
        /// Set by ExecuteExport before the share sheet opens and cleared by the next OnAppearing,
        /// which then returns without reloading.
        /// </summary>
        private bool isExporting;
        /// <summary>
        /// Set after the first load, whether or not cards were found; only the Add Dependent action
        /// clears it, so the list reloads when that flow returns.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Bound text shown when a fetch yields no cards; its message depends on App.IsOnline.
        /// </summary>
        private string emptyResultsMessage;

        public HealthCardListPageViewModel(IHealthCardService healthCardService, ICredentialService credentialService) : base(healthCardService)
        {
            this.healthCardService = healthCardService;
            this.credentialService = credentialService;

            OpenTitleMenuCommand = new Command(async () => await ExecuteOpenTitleMenu());
            OpenHealthCardMenuCommand = new Command(async () => await ExecuteOpenHealthCardMenu());
            RefreshCommand = new Command(async () => await ExecuteRefresh());
            RemoveCommand = new Command(async () => await ExecuteRemove());
        }

        public ObservableCollection<SmartHealthCardViewModel> HealthCards
        {
            get => healthCards;
            set
            {
                healthCards = value;
                OnPropertyChanged(nameof(HealthCards));
            }
        }

        public SmartHealthCardViewModel SelectedHealthCard
        {
            get => selectedHealthCard;
            set
            {
                selectedHealthCard = value;
                OnPropertyChanged(nameof(SelectedHealthCard));
            }
        }

        public Command OpenTitleMenuCommand { get; set; }
        public Command OpenHealthCardMenuCommand { get; }
        public Command RefreshCommand { get; }
        public Command RemoveCommand { get; }

        public string EmptyResultsMessage
        {
            get => emptyResultsMessage;
            set { emptyResultsMessage = value; OnPropertyChanged(nameof(EmptyResultsMessage)); }
        }

        /// <summary>
        /// Order matters: the export flag is consumed first, then an already-initialized page is
        /// left alone, and only otherwise is a migration or fetch run.
        /// </summary>
        public async Task OnAppearing()
        {
            if (isExporting)
            {
                isExporting = false;
                return;
            }
            if (isInitialized)
                return;

            // Any cached credential means the legacy state is dropped, so migration never runs
            // alongside existing credentials; with one cached credential and a non-null state, the
            // state becomes null and GetHealthCards runs.
            List<CredentialCacheModel> cachedCredentials = await credentialService.FetchCredentialList(RequestConfig.Cached);
            if (cachedCredentials != null && cachedCredentials.Any() && App.CovidHealthCardState != null)
            {
                App.CovidHealthCardState = null;
            }

            // Migration needs a non-empty Jws on the legacy state; a state without one falls
            // through to a normal fetch.
            if (App.CovidHealthCardState != null && !string.IsNullOrEmpty(App.CovidHealthCardState.Jws))
            {
                await MigrateHealthCard();
            }
            else
            {
                await GetHealthCards();
            }

            isInitialized = true;
        }

        private async Task GetHealthCards()
        {
            var healthCards = await healthCardService.FetchIssuerData(RequestConfig.Default);
            // A null or empty result only sets the message; HealthCards keeps whatever it held
            // before.
            if (healthCards == null || !healthCards.Any())
            {
                EmptyResultsMessage = !App.IsOnline
                    ? "Your device is currently offline. Please connect to the internet to fetch your Health Card(s)"
                    : "It looks like there was an issue fetching your Health Card(s). Please return to the home screen and try again";
                return;
            }

            List<SmartHealthCardViewModel> cards = new List<SmartHealthCardViewModel>();
            // Sorted by Ownership, then patient first name; where self and dependent cards land
            // depends on the underlying values of the Ownership enum.
            foreach (HealthCardModel healthCard in healthCards.OrderBy(x => x.Ownership).ThenBy(x => x.Patient.FirstName))
            {
                SmartHealthCardViewModel cardViewModel = new SmartHealthCardViewModel();
                // Both per-card commands call page-level handlers that read SelectedHealthCard,
                // not the card that owns the command.
                cardViewModel.OptionsCommand = new Command(async () => await ExecuteOptionsCommand());
                cardViewModel.RemoveCommand = new Command(async () => await ExecuteRemove());
                cardViewModel.Initialize(healthCard, false);
                // Builds the text from the card's UTC update time through RelativeTime.TimeAgo.
                cardViewModel.LastUpdatedText = $"Last updated: {RelativeTime.TimeAgo(healthCard.LastUpdatedDateUtc, false)}";
                cards.Add(cardViewModel);
            }

            // Assigning a new collection raises HealthCards change once instead of once per added
            // card.
            HealthCards = new ObservableCollection<SmartHealthCardViewModel>(cards);
        }

        private async Task ExecuteOptionsCommand()
        {
            await ExecuteOpenHealthCardMenu();
        }

        private async Task ExecuteOpenTitleMenu()
        {
            HealthCardMenuPopup popup = new HealthCardMenuPopup("healthCardTitleMenuPopup", string.Empty);

            // All returns true for an empty collection, so an empty list also offers Retrieve My
            // Health Card, as does a list holding only dependents.
            bool canOnlyAddDependent = HealthCards == null || HealthCards.All(x => x.IsDependent);

            if (canOnlyAddDependent)
            {
                popup.AddPositiveAction("Retrieve My Health Card", async () => await ExecuteRetrieveHealthCard());
            }

            popup.AddPositiveAction("Add Dependent", async () =>
            {
                if (App.IsOnline)
                {
                    // Cleared before navigating so that returning from the dependent flow reloads
                    // the list.
                    isInitialized = false;
                    await Navigation.PushAsync(App.Resolve<HealthCardDependentDisclaimerPage>());
                }
                else
                {
                    await DialogService.ShowError(Error.NoInternet, "Oops", "Close", null, false);
                }
            }, true);

            popup.AddPositiveAction("Health Card Assistance", async () =>
            {
                await Navigation.PushAsync(App.Resolve<EscalationFormPage>());
            }, true);

            popup.AddDismiss();
            await popup.Show();
        }

        private async Task ExecuteOpenHealthCardMenu()
        {
            // The popup title comes from SelectedHealthCard.Name, so a selection must exist when
            // this menu opens.
            HealthCardMenuPopup popup = new HealthCardMenuPopup("healthCardMenuPopup", SelectedHealthCard.Name);
            popup.AddPositiveAction("Export", async () =>
            {
                await ExecuteExport();
            });

            popup.AddPositiveAction("Refresh", async () =>
            {
                await ExecuteRefresh();
            });

            popup.AddNegativeAction("Remove Health Card", async () =>
            {
                await ExecuteRemove();
            });

            popup.AddDismiss();
            await popup.Show();
        }

        private async Task ExecuteRetrieveHealthCard()
        {
            // A null result from ProvisionSelf means nothing was provisioned, and the list is not
            // reloaded.
            var digitalCredential = await ProvisionSelf();
            if (digitalCredential != null)
            {
                await GetHealthCards();
            }
        }

        private async Task ExecuteRefresh()
        {
            // Combines the selected card's patient data with App.LicenseState; dependents get an
            // empty middle name, and the guardian fields always come from the license holder, even
            // for a self card.
            HealthCardProvisionModel provisionModel = new HealthCardProvisionModel
            {
                ReferenceId = SelectedHealthCard.ReferenceId,
                Ownership = SelectedHealthCard.IsDependent ? Ownership.Dependent : Ownership.Self,
                Number = App.LicenseState.DriverLicenseNumber,
                Type = CredentialType.LAHealthCard,
                FirstName = SelectedHealthCard.Details.Patient.FirstName,
                LastName = SelectedHealthCard.Details.Patient.LastName,
                DateOfBirth = SelectedHealthCard.Details.Patient.DateOfBirth,
                IssuePartiallyVaccinatedHealthCards = true,
                AuditNumber = App.LicenseState.AuditNumber,
                GuardianFirstName = App.LicenseState.FirstName,
                GuardianLastName = App.LicenseState.LastName,
                GuardianDriversLicenseNumber = App.LicenseState.DriverLicenseNumber,
                MiddleName = SelectedHealthCard.IsDependent ? string.Empty : SelectedHealthCard.Details.Patient.MiddleName,
                DriversLicenseNumber = App.LicenseState.DriverLicenseNumber,
            };

            // A null card means provisioning failed; the list is left as is.
            HealthCardModel healthCard = await Provision(provisionModel);
            if (healthCard == null)
                return;

            // The list is rebuilt before the alert, and success is only announced for a Found
            // response; other response types reload without a message.
            await GetHealthCards();

            if (healthCard.SearchResponseType == SearchHealthCardResponseType.Found)
            {
                await DialogService.ShowAlert("Success", "Your SMART Health Card was successfully refreshed", "Close");
            }
        }

        private async Task ExecuteExport()
        {
            // Set before the share sheet, because leaving the OS dialog makes the page appear
            // again and OnAppearing must not reload.
            isExporting = true;
            // Create returns whether the selected card's Jws could be written to
            // HealthCardFileHelper.FilePath, which is then shared.
            bool created = HealthCardFileHelper.Create(SelectedHealthCard.Jws);
            if (created)
            {
                // Set while the OS share sheet is open; it is not reset here.
                App.IsShowingOSDialog = true;
                await Share.RequestAsync(new ShareFileRequest
                {
                    Title = "COVID-19 SMART Health Card",
                    File = new ShareFile(HealthCardFileHelper.FilePath)
                });
                App.Logger.Log("SMART Health Card Exported to CommonPass");
            }
            else
            {
                await DialogService.ShowError("This SMART Health Card could not be exported.", "Oops", "Close", null, false);
                App.Logger.LogError("Error exporting SMART Health Card Exported to CommonPass");
            }
        }

        private async Task ExecuteRemove()
        {
            // Dependent cards get a prompt naming the card, so the user can tell which dependent
            // is being removed.
            string text = SelectedHealthCard.IsDependent ? $"Are you sure you want to remove your dependent's SMART Health Card? ({SelectedHealthCard.Name})" : "Are you sure you want to remove your SMART Health Card?";
            bool shouldRemove = await DialogService.ShowConfirm($"Remove SMART Health Card", text, "Yes", "No");
            if (shouldRemove)
            {
                // The card is deleted through the service by reference id before the local list
                // changes, so a failed delete leaves the list untouched.
                bool deleted = await healthCardService.Delete(RequestConfig.Default, SelectedHealthCard.ReferenceId);
                if (deleted)
                {
                    // Removing the last card pops the page instead of leaving an empty list;
                    // otherwise the card is removed locally and the first remaining card becomes
                    // selected.
                    if (HealthCards.Count == 1)
                    {
                        await Navigation.PopAsync();
                    }
                    else
                    {
                        HealthCards.Remove(SelectedHealthCard);
                        SelectedHealthCard = HealthCards.FirstOrDefault();
                    }
                }
                else
                {
                    await DialogService.ShowError("There was an issue removing this credential", "Oops", "Close", null, false);
                }
            }
        }

        /// <summary>
        /// On success the legacy state is cleared after the reload so migration does not repeat; on
        /// failure it stays set and the user is offered assistance.
        /// </summary>
        private async Task MigrateHealthCard()
        {
            var digitalCredential = await ProvisionSelf();
            if (digitalCredential != null)
            {
                await GetHealthCards();
                App.CovidHealthCardState = null;
            }
            else
            {
                Popup popup = new Popup("HealthCardMigrationFailure", "SMART Health Card Not Found");
                popup.AddText("It looks like there was an issue finding your SMART Health Card. Please use the Health Card Assistance to resolve the issue.");
                // The assistance action pushes the escalation form, the same page the title menu
                // opens.
                popup.AddPositiveAction("Health Card Assistance", HandleSmartHealthCardAssistance);
                popup.AddDismiss();
                await popup.Show();
            }
        }

        private async Task HandleSmartHealthCardAssistance()
        {
            await Navigation.PushAsync(App.Resolve<EscalationFormPage>());
        }
    }
}
