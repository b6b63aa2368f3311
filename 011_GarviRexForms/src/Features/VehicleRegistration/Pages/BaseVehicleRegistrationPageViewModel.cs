/*
 * Base view model for vehicle registration pages. It wraps the registration service to fetch one
 * registration by reference id, provision a single registration or all of them, and start a
 * renewal. Both Provision overloads end in the DTO overload, which returns null when the service
 * result is missing or not a VehicleRegistrationViewModel. RenewCommand chains pages through their
 * Disappearing events: address confirmation, then renewal details, then a payment token request,
 * then the checkout page.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.VehicleRegistration.Contracts;
using GarviRex.Forms.Features.VehicleRegistration.Services;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal;
using GarviRex.Forms.Network;
using GarviRex.Forms.Resource.Helpers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Renewals;
using Xamarin.Forms;
using System.Linq;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages;
public class BaseVehicleRegistrationPageViewModel : BasePageViewModel
{
	/// <summary>
	/// Protected so derived page view models can call the service; the renewal flow also hands it
	/// to the details view model.
	/// </summary>
	protected IVehicleRegistrationService vehicleRegistrationService;
	/// <summary>
	/// Resolved from the App container rather than injected; it is used only for the payment token
	/// request in the renewal flow.
	/// </summary>
	readonly ApiService apiService;
	public IAsyncCommand<VehicleRegistrationViewModel> RenewCommand { get; set; }

	public BaseVehicleRegistrationPageViewModel(IVehicleRegistrationService vehicleRegistrationService)
	{
		this.vehicleRegistrationService = vehicleRegistrationService;
		this.apiService = App.Resolve<ApiService>();
		IsLoading = true;

		RenewCommand = new AsyncCommand<VehicleRegistrationViewModel>(ExecuteRenewCommand);
	}

    /// <summary>
    /// The registration's own fields fill the DTO, but the driver's license number comes from
    /// App.LicenseState. Both dates are sent as ToString() text.
    /// </summary>
    public async Task<VehicleRegistrationViewModel> Provision(VehicleRegistrationViewModel vm, RequestConfig config = null)
    {
        var dto = new VehicleRegistrationProvisionDto()
        {
            ReferenceId = vm.ReferenceId,
            VIN = vm.VIN,
            Year = vm.Description.Year,
            Number = vm.VIN,
            LicensePlateNumber = vm.LicensePlateNumber,
            AcquiredDate = vm.AcquiredDate.ToString(),
            ExpirationDate = vm.ExpirationDate.ToString(),
            DriversLicenseNumber = App.LicenseState.DriverLicenseNumber,
        };

        return await Provision(dto, config);
    }

	public async Task<VehicleRegistrationViewModel> GetSingleVehicle(RequestConfig config, Guid referenceId)
	{
		// The `as` cast turns a service result of any other type into null instead of throwing.
		return await this.vehicleRegistrationService.FetchByReferenceId(config, referenceId) as VehicleRegistrationViewModel;
	}

    public async Task<VehicleRegistrationViewModel> Provision(VehicleRegistrationProvisionDto dto, RequestConfig config = null)
    {
        // When no config is passed, the call falls back to RequestConfig.Default.
        if (config == null)
        {
            config = RequestConfig.Default;
        }
        // ShowErrors is set on whichever config object is used, including RequestConfig.Default
        // when the caller passed none.
        config.ShowErrors = false;

        var result = await this.vehicleRegistrationService.Provision(config, dto);
        
        if (result is null)
            return null;
        
        return result as VehicleRegistrationViewModel;
    }

    public async Task<List<VehicleRegistrationViewModel>> ProvisionAll(RequestConfig config = null)
    {
        if (config == null)
        {
            config = RequestConfig.Default;
        }
        
        // Sends an empty ProvisionAll DTO. Unlike Provision, it leaves the config's ShowErrors as
        // the caller set it.
        return await this.vehicleRegistrationService.ProvisionAll(config, new VehicleRegistrationProvisionAllDto());
    }

    async Task ExecuteRenewCommand(VehicleRegistrationViewModel vehicleRegistration)
	{
        var viewModel = new ConfirmAddressPageViewModel(vehicleRegistration);
        var page = new ConfirmAddressPage(viewModel);
        // Disappearing also fires when the user backs out, so the flow continues only if the
        // address was confirmed.
        page.Disappearing += async (sender, args) =>
        {
            if (!viewModel.IsAddressConfirmed)
                return;

            // navigate to the details page
            var detailsModel = new VehicleRegistrationRenewalDetailsPageViewModel(this.vehicleRegistrationService, vehicleRegistration);
            var detailsPage = new VehicleRegistrationRenewalDetailsPage(detailsModel);
            // Runs when the details modal closes and proceeds only if the user chose to check out.
            detailsPage.Disappearing += async (a, c) =>
            {
                if (!detailsModel.IsCheckingOut)
                    return;
                
                // A registration without a ReferenceId sends Guid.Empty here, because
                // GetValueOrDefault supplies the default Guid.
                var request = new CredentialRenewalDto()
                {
                    Type = CredentialType.LAVehicleRegistrationCertificate,
                    ReferenceId = detailsModel.VehicleRegistration.ReferenceId.GetValueOrDefault(),
                    OverrideCache = true
                };
                var result = await this.apiService.Execute(x => x.GetCredentialPaymentToken(request.ReferenceId, request.Type, request));

                if (result == null)
                {
                    App.Logger.LogError("Renewals|Duplicates - Payment token null");
                    return;
                }

                // Error messages are joined for a single dialog; for example, "A" and "B" display
                // as "A • B".
                if (result.HasErrors)
                {
                    App.Logger.LogError("Renewals|Duplicates - Payment token errors", result.GetErrorsByProperty());

                    await DialogService.ShowError(string.Join(" • ", result.Errors.Select(x => x.ErrorMessage)));

                    return;
                }

                var checkoutPage = App.Resolve<VehicleRegistrationRenewalCheckoutPage>();

                // The reference id is handed over only when the resolved page's BindingContext is
                // the checkout view model.
                if (checkoutPage.BindingContext is VehicleRegistrationRenewalCheckoutViewModel checkoutViewModel)
                {
                    checkoutViewModel.ReferenceId = vehicleRegistration.ReferenceId;
                }

                // The checkout page is pushed on the regular stack, not modally, and is loaded
                // with the URL from the payment token result.
                await Navigation.PushAsync(checkoutPage.Initialize(result.Result.Url));
            };

            await Navigation.PushModalAsync(detailsPage, false);
        };

        // The flow starts here. Both modals are pushed without animation.
        await Navigation.PushModalAsync(page, false);
    }
}
