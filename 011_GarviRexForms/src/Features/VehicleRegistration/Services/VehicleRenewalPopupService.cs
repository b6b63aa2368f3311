/*
 * Shows the vehicle registration renewal flow from any page, using the navigation the caller
 * passes in. It runs the same chain of pages as the base page view model's renew command: address
 * confirmation, renewal details, a payment token request, then checkout. Before starting, it skips
 * the flow if a page with AutomationId "confirmAddress" is already on the main page's navigation
 * or modal stack. The API and registration services are injected through the constructor rather
 * than resolved from the container.
 */
using GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal;
using GarviRex.Forms.Features.VehicleRegistration.Services;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Network;
using GarviRex.Forms.Resource.Helpers;
using GarviRex.Common.Unified.Features.Credentials;
using System;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Common.Unified.Features.Renewals;

namespace GarviRex.Forms.Features.VehicleRegistration.Services;

public class VehicleRenewalPopupService : IVehicleRenewalPopupService
{
    readonly ApiService apiService;
    readonly IVehicleRegistrationService vehicleService;

    public VehicleRenewalPopupService(ApiService apiService, IVehicleRegistrationService vehicleService)
    {
        this.apiService = apiService;
        this.vehicleService = vehicleService;
    }

    /// <summary>
    /// Returns once the confirm page is pushed. The remaining steps run later, from the
    /// Disappearing handlers.
    /// </summary>
    public async Task Show(VehicleRegistrationViewModel vm, Xamarin.Forms.INavigation navigation)
    {
        // Checks the app's main navigation and modal stacks rather than the passed navigation, so a
        // confirm page pushed elsewhere is only seen if it lands there.
        var page = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack
            .Concat(Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack)
            .FirstOrDefault(x => x != null && x.AutomationId == "confirmAddress");

        if (page != null)
        {
            //has already shown one, lets wait for it to close.
            return;
        }

        var viewModel = new ConfirmAddressPageViewModel(vm);
        var confirmAddressPage = new ConfirmAddressPage(viewModel);
        // Disappearing also fires on cancel or back, so nothing more happens unless the address
        // was confirmed.
        confirmAddressPage.Disappearing += async (sender, args) =>
        {
            if (!viewModel.IsAddressConfirmed)
                return;

            // The details view model shares the injected registration service and the same
            // registration view model.
            var detailsModel = new VehicleRegistrationRenewalDetailsPageViewModel(vehicleService, vm);
            var detailsPage = new VehicleRegistrationRenewalDetailsPage(detailsModel);

            detailsPage.Disappearing += async (a, c) =>
            {
                // IsCheckingOut separates a checkout request from simply closing the details
                // modal.
                if (!detailsModel.IsCheckingOut)
                    return;

                var request = new CredentialRenewalDto()
                {
                    Type = CredentialType.LAVehicleRegistrationCertificate,
                    ReferenceId = detailsModel.VehicleRegistration.ReferenceId.GetValueOrDefault(),
                    OverrideCache = true
                };
                var result = await apiService.Execute(x => x.GetCredentialPaymentToken(request.ReferenceId, request.Type, request));

                // A null result is only logged. The user sees no dialog and the flow stops.
                if (result == null)
                {
                    App.Logger.LogError("Renewals|Duplicates - Payment token null");
                    return;
                }

                if (result.HasErrors)
                {
                    App.Logger.LogError("Renewals|Duplicates - Payment token errors", result.GetErrorsByProperty());

                    // All error messages appear in one dialog, separated by " • ".
                    await DialogService.ShowError(string.Join(" • ", result.Errors.Select(x => x.ErrorMessage)));
                    return;
                }

                var checkoutPage = App.Resolve<VehicleRegistrationRenewalCheckoutPage>();

                // ReferenceId is copied from the original view model only if the resolved page is
                // bound to the checkout view model.
                if (checkoutPage.BindingContext is VehicleRegistrationRenewalCheckoutViewModel checkoutViewModel)
                {
                    checkoutViewModel.ReferenceId = vm.ReferenceId;
                }

                // Pushes onto the caller's navigation, not the main page's, and loads the page
                // with the URL from the token result.
                await navigation.PushAsync(checkoutPage.Initialize(result.Result.Url));
            };

            await navigation.PushModalAsync(detailsPage, false);
        };

        await navigation.PushModalAsync(confirmAddressPage, false);
    }
}
