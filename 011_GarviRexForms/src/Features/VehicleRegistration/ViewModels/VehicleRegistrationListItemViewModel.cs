/*
 * Backs one row of the vehicle registration list around a single VehicleRegistrationViewModel.
 * Renew hands the model to the renewal popup service, and Recover broadcasts the model over
 * MessagingCenter for a subscriber to handle. Details pushes a details page whose view model is
 * given the same model, and ShowReason opens a popup with the search response message. Two bool
 * flags keep the details and reason commands from running again while an earlier run is still
 * awaiting.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Features.VehicleRegistration.Pages.Details;
using GarviRex.Forms.Features.VehicleRegistration.Services;
using GarviRex.Forms.Helpers;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VehicleRegistration.ViewModels;

public class VehicleRegistrationListItemViewModel : BaseViewModel
{
    private bool isLoadingPopup;
    private bool isLoadingDetails;
    private readonly INavigation navigation;
    private readonly IVehicleRenewalPopupService renewalPopup;
    
    public VehicleRegistrationListItemViewModel(INavigation navigation, VehicleRegistrationViewModel model)
    {
        this.navigation = navigation;
        this.Model = model;
        // The popup service is resolved from the App container here rather than passed into the
        // constructor.
        renewalPopup = App.Resolve<IVehicleRenewalPopupService>();
        RecoverCommand = new Command(Recover);
        RenewCommand = new AsyncCommand(Renew);
        DetailsCommand = new AsyncCommand(Details);
        ShowReasonCommand = new AsyncCommand(ShowIneligibleReason);
    }
    
    public ICommand RecoverCommand { get; set; }
    public IAsyncCommand RenewCommand { get; set; }
    public IAsyncCommand DetailsCommand { get; set; }
    public IAsyncCommand ShowReasonCommand { get; set; }
    public VehicleRegistrationViewModel Model { get; set; }

    private async Task Renew()
    {
        await renewalPopup.Show(Model, navigation);
    }

    private void Recover()
    {
        // This view model does no recovery work itself. The outcome depends entirely on whatever
        // subscribes to the "RecoverVehicleRegistration" message.
        MessagingCenter.Send(App.MessageCenterSubscriber, "RecoverVehicleRegistration", Model);
    }

    private async Task Details()
    {
        // The flag ignores repeated taps while PushAsync is still awaiting, so the same details
        // page is not pushed twice.
        if (isLoadingDetails) return;
        isLoadingDetails = true;
        var viewModel = App.Resolve<VehicleRegistrationDetailsPageViewModel>();
        viewModel.VehicleRegistration = Model;
        var page = new VehicleRegistrationDetailsPage(viewModel);
        await navigation.PushAsync(page);
        isLoadingDetails = false;
    }
    
    private async Task ShowIneligibleReason()
    {
        // The same re-entry guard as in Details applies here, so a second tap cannot open another
        // popup while the first Show is still awaiting.
        if (isLoadingPopup) return;
        isLoadingPopup = true;
        var reasonPopup = new Popup("vehicleIneligibleReasonModal", "Ineligible Vehicle")
        {
            IsLargePopup = true
        };
        reasonPopup.AddSmartLabel(Model.SearchResponseMessage);
        // The Dismiss button's action closes this popup instance, which is captured in the lambda.
        reasonPopup.AddPositiveAction("Dismiss", async () => await reasonPopup.Dismiss());
        await reasonPopup.Show();
        isLoadingPopup = false;
    }
}
