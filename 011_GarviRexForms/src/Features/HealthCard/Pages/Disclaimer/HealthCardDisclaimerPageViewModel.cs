/*
 * Backs a health card disclaimer screen with three commands: adding the user's own card, adding a
 * dependent's card, and opening an external information page. Adding their own card awaits
 * ProvisionSelf from the base view model and moves on to the card list only when the search
 * reports Found. Adding a dependent first checks connectivity.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.HealthCard.Pages.Dependent;
using GarviRex.Forms.Features.HealthCard.Pages.HealthCards;
using GarviRex.Forms.Features.HealthCard.Services;
using GarviRex.Forms.Helpers;
using static GarviRex.Forms.Helpers.Constants;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.HealthCard.Pages.Disclaimer
{
    public class HealthCardDisclaimerPageViewModel : HealthCardBaseViewModel
    {
        public HealthCardDisclaimerPageViewModel(IHealthCardService healthCardService) : base(healthCardService)
        {
            AddHealthCardCommand = new Command(
                async () => await ExecuteAddHealthCardCommand());

            AddDependentHealthCardCommand = new Command(
                async () => await ExecuteAddDependentHealthCardCommand());

            MoreInformationCommand = new Command(
                async () => await ExecuteMoreInformation());
        }

        private async Task ExecuteAddHealthCardCommand()
        {
            var healthCardViewModel = await ProvisionSelf();

            // A null result, or any response other than Found, leaves the user on this page
            // without navigating.
            if (healthCardViewModel == null ||
                healthCardViewModel.SearchResponseType != GarviRex.Common.Unified.Features.HealthCards.SearchHealthCardResponseType.Found)
            {
                return;
            }

            await Navigation.PushOnRootAndClear(App.Resolve<HealthCardListPage>(), "homePage");
        }

        private async Task ExecuteAddDependentHealthCardCommand()
        {
            // When offline, the user gets a no-internet error dialog instead of the dependent
            // page.
            if (App.IsOnline)
            {
                await Navigation.PushAsync(App.Resolve<AddHealthCardDependentPage>());
            }
            else
            {
                await DialogService.ShowError(Error.NoInternet, "Oops", "Close");
            }
        }

        private Task ExecuteMoreInformation()
        {
            // HealthCardUrl must parse as an absolute URI, because the Uri constructor throws for
            // relative or malformed values when given UriKind.Absolute.
            return Launcher.OpenAsync(new Uri(ConfigDefaultValues.HealthCardUrl, UriKind.Absolute));
        }

        public Command AddHealthCardCommand { get; set; }

        public Command AddDependentHealthCardCommand { get; set; }

        public Command MoreInformationCommand { get; set; }
    }
}
