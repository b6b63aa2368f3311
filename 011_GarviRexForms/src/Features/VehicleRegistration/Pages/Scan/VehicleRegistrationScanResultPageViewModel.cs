/*
 * Handles the result side of a vehicle registration scan. OpenScanner pushes a new scan page and
 * subscribes to its BarcodeScanned event. HandleBarcodeScanned checks the scanned fields, and
 * SearchForRegistration sends a provision request and picks a popup from the response. Missing
 * fields, a null provision result and a failed support ticket all lead to ShowErrorPopup, whose
 * "Try Again" button calls OpenScanner again. HasProvisioned is cleared when the scanner opens and
 * set after each provision call.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.SelriVex;
using GarviRex.Common.Unified.Features.SelriVex.Constants;
using GarviRex.Common.Unified.Features.SelriVex.Extensions;
using GarviRex.Common.Unified.Features.Support;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Buttons;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Features.VehicleRegistration.Pages.List;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using GarviRex.Forms.Network;
using Xamarin.CommunityToolkit.ObjectModel;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Scan;

public class VehicleRegistrationScanResultPageViewModel : BaseVehicleRegistrationPageViewModel
{
    private readonly ApiService _apiService;

    public VehicleRegistrationScanResultPageViewModel(ApiService apiService,
        Services.IVehicleRegistrationService vehicleRegistrationService) :
        base(vehicleRegistrationService)
    {
        _apiService = apiService;
        // ScanCommand is the entry point to OpenScanner; later scans come from the error popup's
        // "Try Again" button.
        ScanCommand = new AsyncCommand(OpenScanner);
    }

    public IAsyncCommand ScanCommand { get; }
    /// <summary>
    /// This is the backing field for HasProvisioned, so writes should go through the property to
    /// raise change notification.
    /// </summary>
    private bool hasProvisioned = false;

    public async Task SearchForRegistration(VehicleRegistrationViewModel vm)
    {
        // VIN and Number both come from the scanned VIN. Null strings become empty strings, so the
        // request never carries nulls for these fields.
        var model = new Contracts.VehicleRegistrationProvisionDto()
        {
            VIN = vm.VIN ?? string.Empty,
            Year = vm.Description?.Year ?? string.Empty,
            Number = vm.VIN ?? string.Empty,
            LicensePlateNumber = vm.LicensePlateNumber ?? string.Empty
        };
        // AcquiredDate uses the current culture's short date form, while ExpirationDate below uses
        // the fixed MM/dd/yyyy pattern.
        model.AcquiredDate = vm.AcquiredDate?.Date.ToShortDateString() ?? string.Empty;
        model.ExpirationDate = vm.ExpirationDate.ToString("MM/dd/yyyy");
        model.DriversLicenseNumber = App.LicenseState.DriverLicenseNumber;

        var result = await Provision(model, null);
        // This is set even when the result is null, so it only records that the provision call
        // finished.
        HasProvisioned = true;

        if (result == null)
        {
            await ShowErrorPopup(vm);
            return;
        }

        // A response type for which IsProvisionable returns true is presented to the user as
        // already being on their account.
        if (result.SearchResponseType.IsProvisionable())
        {
            var availabilitySuccessPopup = new Popup("vehicleRegistrationDuplicatePopup", "Registration Already Added")
                { IsLargePopup = true };

            availabilitySuccessPopup.AddText(
                "This vehicle registration is already added to your account.", false);

            availabilitySuccessPopup.AddPositiveAction("Go Back",
                async () => { await Navigation.PopAsync(); }, true);

            await availabilitySuccessPopup.Show();
            return;
        }

        if (result.SearchResponseType is SearchVehicleRegistrationResponseType.NotFound)
        {
            // NotFound is the only type that files a support ticket (the library's response type
            // has no Expired). The confirmation popup appears only after the ticket call succeeds.
            var ticket = new VehicleRegistrationEscalationFormContract()
            {
                VIN = vm.VIN,
                Make = vm.Description?.Make ?? null,
                Model = vm.Description?.Model ?? null,
                LicensePlateNumber = vm.LicensePlateNumber,
                DriversLicenseNumber = App.LicenseState.DriverLicenseNumber,
                DateAcquired = vm.AcquiredDate?.Date.ToString("MM/dd/yyyy") ?? null,
                Name =
                    $"{App.LicenseState.FirstName} {App.LicenseState.MiddleName} {App.LicenseState.LastName}",
                Notes =
                    "Ticket sent automatically after a registration scan could not find a result in the import database."
            };

            var ticketCreationResponse =
                await _apiService.Execute(x => x.SubmitVehicleRegistrationSupportRequest(ticket));

            // A null response counts as a failure through `?? true`, so the user sees the error
            // popup instead of the confirmation.
            if (ticketCreationResponse?.HasErrors ?? true)
            {
                await ShowErrorPopup(vm);
                return;
            }

            App.Logger.Log(
                $"Submitted Vehicle Registration Support Request.");

            var notFoundPopup = new Popup("vehicleRegistrationNotFoundPopup", "Registration Not Found")
                { IsLargePopup = true };

            notFoundPopup.AddText(
                $"This vehicle registration could not be found in our system. We've sent a ticket to support on your behalf. You will receive updates at your GarviRex email address {App.CurrentUserState.EmailAddress}",
                false);
            notFoundPopup.AddPositiveAction("Go Back",
                async () => { await Navigation.PopAsync(); }, true);

            await notFoundPopup.Show();
            return;
        }

        // Any response type other than the two handled above ends here, and the server's
        // SearchResponseMessage is shown as the reason.
        var ineligiblePopup = new Popup("vehicleRegistrationNotFoundPopup", "Ineligible Registration")
            { IsLargePopup = true };

        ineligiblePopup.AddText(
            "This vehicle registration cannot be added to your account for the following reason:",
            false);
        ineligiblePopup.AddText(result.SearchResponseMessage, false);

        ineligiblePopup.AddPositiveAction("Go Back", async () => { await Navigation.PopAsync(); },
            true);

        await ineligiblePopup.Show();
    }

    public async Task OpenScanner()
    {
        // Nothing in this class sets CameraOpening back to false, so once it is true, later calls
        // return here without opening the scanner.
        if (CameraOpening) return;

        HasProvisioned = false;
        CameraOpening = true;

        var scanPage = new VehicleRegistrationScanPage();
        // Each call creates a new page, so every scan page carries exactly one subscription to
        // this handler.
        scanPage.ViewModel.BarcodeScanned += HandleBarcodeScanned;
        scanPage.ViewModel.Navigation = Navigation;

        await Navigation.PushAsync(scanPage, false);
    }

    private async Task ShowErrorPopup(VehicleRegistrationViewModel vm)
    {
        // Every path to this popup writes the same parse-failure error to the log, including a
        // failed ticket submission.
        var popup = new Popup("vehicleRegistrationNotFoundPopup", "No Registrations Found")
            { IsLargePopup = true };

        popup.AddText(
            "It looks like there is an error with the registration you tried to scan.", false);

        popup.AddText(
            "You may either try to scan again or submit a support request.", false);

        popup.AddActionButton(new NegativeButton()
        {
            Text = "Try Again",
        }, async () => { await OpenScanner(); });

        popup.AddPositiveAction("Submit Support Request",
            async () =>
            {
                // The flag is set before the modal support page is pushed, so it is already true
                // while that page is shown.
                SupportTicketInitiated = true;
                var supportPage = App.Resolve<VehicleRegistrationSupportRequest>();
                await Navigation.PushModalAsync(supportPage);
            });

        App.Logger.LogError("Add Vehicle Registration Scan - Could not parse required fields on vehicle registration.");

        await popup.Show();
    }

    /// <summary>
    /// Because this is an async void event handler, an exception thrown after an await does not
    /// reach whatever raised BarcodeScanned.
    /// </summary>
    private async void HandleBarcodeScanned(
        object? sender, VehicleRegistrationViewModel? scannedDataModel)
    {
        if (scannedDataModel is null) return;

        // The VIN, license plate and model year must all be non-empty. Make and Model are optional
        // and may be null later in the ticket.
        if (string.IsNullOrEmpty(scannedDataModel.VIN) ||
            string.IsNullOrEmpty(scannedDataModel.LicensePlateNumber) ||
            string.IsNullOrEmpty(scannedDataModel.Description?.Year))
        {
            await ShowErrorPopup(scannedDataModel);
            return;
        }

        await SearchForRegistration(scannedDataModel);
    }

    public bool HasProvisioned
    {
        get => hasProvisioned;
        // Change notification is raised on every write, even when the value does not change.
        set
        {
            hasProvisioned = value;
            OnPropertyChanged(nameof(HasProvisioned));
        }
    }

    public bool CameraOpening { get; set; } = false;
    public bool SupportTicketInitiated { get; set; }
}
