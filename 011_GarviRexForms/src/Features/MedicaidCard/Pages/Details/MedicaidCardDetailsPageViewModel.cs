/*
 * Backs the Medicaid card details page. OnInitialize picks a card when none was given. UpdateCard
 * then checks the card's status online, fetches the details again when needed, and sets which
 * image and empty state show. The MedicaidCard setter raises a change for every property, so the
 * computed image, status and detail values follow it. ShowMCOCard chooses between the plan card
 * and the ID card, ShowCardFront chooses the side, and the full-screen command passes both choices
 * on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups.MedicaidCards;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Features.MedicaidCard.Extensions;
using GarviRex.Forms.Features.MedicaidCard.Models;
using GarviRex.Forms.Features.MedicaidCard.Pages.Link;
using GarviRex.Forms.Features.MedicaidCard.Pages.Shared;
using GarviRex.Forms.Features.MedicaidCard.Services;
using GarviRex.Forms.Features.MedicaidCard.Shared;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Services;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.MedicaidCard.Pages.Details
{
    /// <summary>
    /// One Medicaid card: the plan card and the Medicaid ID card images, front and back, its status
    /// and details. Opened with MedicaidCard set, or with none right after linking, when the user's
    /// own card is taken from the list.
    /// </summary>
    public class MedicaidCardDetailsPageViewModel : BaseMedicaidCardViewModel
    {
        private readonly IOpenUrlService openUrlService;

        private MedicaidCardModel medicaidCard;
        private bool isEmpty;
        private bool isRefreshing;
        /// <summary>
        /// Starts on the plan card's front. UpdateCard switches to the ID card when the plan card
        /// has no front image.
        /// </summary>
        private bool showMCOCard = true;
        private bool showCardFront = true;

        public MedicaidCardDetailsPageViewModel(IMedicaidCardService medicaidCardService, ICredentialCacheService cacheService, IOpenUrlService openUrlService)
            : base(medicaidCardService, cacheService)
        {
            this.openUrlService = openUrlService;

            RefreshCommand = new AsyncCommand(ExecuteRefreshCommand);
            RemoveCommand = new AsyncCommand(ExecuteRemoveCommand);
            FullScreenCommand = new AsyncCommand(ExecuteFullScreenCommand);
            OpenMenuCommand = new AsyncCommand(ExecuteOpenMenuCommand);
            // Opens a fixed web portal address through the URL service.
            PortalCommand = new AsyncCommand(() => this.openUrlService.Open("https://benefits.example"));
        }

        public IAsyncCommand RefreshCommand { get; }

        public IAsyncCommand RemoveCommand { get; }

        public IAsyncCommand FullScreenCommand { get; }

        public IAsyncCommand OpenMenuCommand { get; }

        public IAsyncCommand PortalCommand { get; }

        /// <summary>
        /// Set by the page that opens the details right after linking, so the success popup shows.
        /// </summary>
        public bool CardJustLinked { get; set; }

        public MedicaidCardModel MedicaidCard
        {
            get => medicaidCard;
            set
            {
                medicaidCard = value;
                // Every other property reads the card, so all bindings are refreshed.
                OnPropertyChanged(string.Empty);
            }
        }

        public bool IsEmpty
        {
            get => isEmpty;
            set
            {
                isEmpty = value;
                OnPropertyChanged(nameof(IsEmpty));
            }
        }

        public bool IsRefreshing
        {
            get => isRefreshing;
            set
            {
                isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }

        /// <summary>
        /// True shows the health plan card, false the Medicaid ID card.
        /// </summary>
        public bool ShowMCOCard
        {
            get => showMCOCard;
            set
            {
                showMCOCard = value;
                OnPropertyChanged(nameof(ShowMCOCard));
                OnPropertyChanged(nameof(HideMCOCard));
            }
        }

        public bool HideMCOCard => !ShowMCOCard;

        public bool ShowCardFront
        {
            get => showCardFront;
            set
            {
                showCardFront = value;
                OnPropertyChanged(nameof(ShowCardFront));
                OnPropertyChanged(nameof(ShowCardBack));
            }
        }

        public bool ShowCardBack => !ShowCardFront;

        /// <summary>
        /// True only when both the plan card front and the ID card front are non-empty. A card with
        /// only an ID card front, for example, gives false.
        /// </summary>
        public bool HasMultipleCards => !string.IsNullOrEmpty(MedicaidCard?.CertificateImageFront) && !string.IsNullOrEmpty(MedicaidCard?.MedicaidIdCardFront);

        /// <summary>
        /// Each read decodes the base64 image again, and a missing or empty string gives null.
        /// </summary>
        public ImageSource CardFront => GetImageSource(MedicaidCard?.CertificateImageFront);

        public ImageSource CardBack => GetImageSource(MedicaidCard?.CertificateImageBack);

        public ImageSource MedicaidIdCardFront => GetImageSource(MedicaidCard?.MedicaidIdCardFront);

        public ImageSource MedicaidIdCardBack => GetImageSource(MedicaidCard?.MedicaidIdCardBack);

        /// <summary>
        /// False when there is no card or when the search result is anything other than Found.
        /// </summary>
        public bool IsValid => MedicaidCard?.SearchResponseType == CredentialSearchResultType.Found;

        public string StatusMessage => MedicaidCard?.SearchResponseMessage;

        public List<CredentialDetailDisplayGroupDto> CardDetails => MedicaidCard?.GroupElements;

        public override async Task OnInitialize()
        {
            if (MedicaidCard == null)
            {
                // With no card given, the cached list is used: the user's own card first, else the
                // first card. An empty list leaves null, and UpdateCard then shows the empty
                // state.
                var medicaidCards = await medicaidCardService.FetchList(RequestConfig.Cached);
                MedicaidCard = medicaidCards.FirstOrDefault(x => x.Ownership == Ownership.Self) ?? medicaidCards.FirstOrDefault();
            }

            await UpdateCard(RequestConfig.Default);
        }

        public async Task ShowSuccessPopup()
        {
            await new MedicaidCardSuccessPopup(this).Show();
        }

        public async Task ExecuteHouseholdLinkCommand()
        {
            await Navigation.PushAsync(App.Resolve<HouseholdMemberLinkPage>());
        }

        /// <summary>
        /// Online, the card's status is checked first: a card the server no longer has is removed
        /// and the page closes; otherwise the details are fetched again when the server asks for
        /// an update or the stored card has none.
        /// </summary>
        private async Task UpdateCard(RequestConfig config, bool forceDetails = false)
        {
            // A null reference ID, including the case of no card at all, shows the empty state and
            // stops.
            var referenceId = MedicaidCard?.ReferenceId;

            if (referenceId == null)
            {
                IsEmpty = true;
                IsLoading = false;
                return;
            }

            // Offline, the stored card is shown as it is, with no status check.
            if (App.IsOnline)
            {
                // A null status skips both the removal and the update-triggered fetch.
                var status = await medicaidCardService.FetchAndUpdateStatus(RequestConfig.Background, referenceId.Value);

                if (status?.Action == CredentialAction.Disassociate)
                {
                    await ShowErrorPopup("This Medicaid health plan card can no longer be located and has been removed from your account.");
                    await Navigation.PopToRootAsync();
                    return;
                }

                // Refresh passes forceDetails, so the details are always fetched again. On opening
                // they are fetched only for an Update action or when the card has no elements.
                if (forceDetails || status?.Action == CredentialAction.Update || MedicaidCard.Elements == null || !MedicaidCard.Elements.Any())
                {
                    var details = await medicaidCardService.FetchDetails(config, referenceId.Value);

                    // If the details fetch returns nothing, the card already shown is kept.
                    if (details != null)
                    {
                        MedicaidCard = details;
                    }
                }
            }

            // Chooses the plan card when its front image exists, otherwise the ID card. This also
            // undoes a switch the user made before a refresh.
            ShowMCOCard = !string.IsNullOrEmpty(MedicaidCard.CertificateImageFront);
            IsEmpty = false;
            IsLoading = false;
        }

        private async Task ExecuteRefreshCommand()
        {
            // Cleared after the update even when UpdateCard returned early for an empty card or a
            // removed one.
            IsRefreshing = true;
            await UpdateCard(RequestConfig.NoLoading, true);
            IsRefreshing = false;
        }

        private async Task ExecuteRemoveCommand()
        {
            var shouldRemove = await DialogService.ShowConfirm("Remove Medicaid Health Plan Card", "Are you sure you want to remove this Medicaid health plan card?", "Remove", "Cancel");

            if (!shouldRemove)
            {
                return;
            }

            // A missing reference ID is sent as 0. The page returns to the root only when the
            // service reports success.
            if (await medicaidCardService.Delete(RequestConfig.Default, MedicaidCard.ReferenceId.GetValueOrDefault()))
            {
                await Navigation.PopToRootAsync();
            }
        }

        private async Task ExecuteFullScreenCommand()
        {
            // The full-screen page gets the front and back of whichever card is showing, and it
            // opens on the same side.
            var viewModel = ShowMCOCard
                ? new MedicaidCardFullScreenPageViewModel(MedicaidCard.CertificateImageFront, MedicaidCard.CertificateImageBack)
                : new MedicaidCardFullScreenPageViewModel(MedicaidCard.MedicaidIdCardFront, MedicaidCard.MedicaidIdCardBack);
            viewModel.ShowCardFront = ShowCardFront;

            await Navigation.PushAsync(new MedicaidCardFullScreenPage(viewModel));
        }

        private async Task ExecuteOpenMenuCommand()
        {
            var menuPopup = new MedicaidCardMenuPopup("medicaidCardTitleMenuPopup");

            // The option to add a household member is offered only for a card whose holder is head
            // of household.
            if (MedicaidCard.GetIsHeadOfHousehold())
            {
                menuPopup.AddPositiveAction("Add Household Member", ExecuteHouseholdLinkCommand);
            }

            menuPopup.AddPositiveAction("Medicaid Assistance", async () =>
            {
                // Opened as a modal page without animation.
                await Navigation.PushModalAsync(App.Resolve<MedicaidInformationPage>(), false);
            });
            menuPopup.AddDismiss();

            await menuPopup.Show();
        }

        /// <summary>
        /// Decoding happens inside the stream factory, so an invalid base64 string throws when the
        /// image loads, not when this method runs.
        /// </summary>
        private static ImageSource GetImageSource(string base64)
        {
            if (string.IsNullOrEmpty(base64))
            {
                return null;
            }

            return ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(base64)));
        }
    }
}
