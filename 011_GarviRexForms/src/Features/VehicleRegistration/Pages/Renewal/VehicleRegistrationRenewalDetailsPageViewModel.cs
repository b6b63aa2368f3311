/*
 * Runs the renewal details modal. It starts in the fetching state, and OnAppearing asks the
 * vehicle registration service whether the registration can be renewed. The answer either fills
 * Renewal or sets an error message. IsPriceCalculated, IsReadyForCheckout and CheckoutButtonText
 * are worked out from the fetching, error and terms flags. Those setters re-announce them so
 * bindings stay current. Checkout and close both pop the modal, but only checkout sets
 * IsCheckingOut first.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal.Models;
using GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal.Popups;
using GarviRex.Forms.Features.VehicleRegistration.Services;
using GarviRex.Forms.Network;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal;

public class VehicleRegistrationRenewalDetailsPageViewModel : BaseVehicleRegistrationPageViewModel
{
    private readonly ApiService apiService;
    private VehicleRegistrationViewModel vehicleRegistration;
    private VehicleRegistrationRenewalDetailsModel renewal;
    private bool isTermsOfServiceAccepted;
    private bool hasErrors;
    private string errorMessage;
    private bool isFetchingPrice;
    
    public VehicleRegistrationRenewalDetailsPageViewModel(IVehicleRegistrationService vehicleRegistrationService, VehicleRegistrationViewModel vehicleRegistration) : base(vehicleRegistrationService)
    {
        this.vehicleRegistrationService = vehicleRegistrationService;
        this.apiService = App.Resolve<ApiService>();
        this.VehicleRegistration = vehicleRegistration;
        TermsCommand = new AsyncCommand(ExecuteTermsCommand);
        CheckoutCommand = new AsyncCommand(ExecuteCheckoutCommand);
        AcceptTermsCommand = new AsyncCommand(ExecuteAcceptTermsCommand);
        CloseCommand = new AsyncCommand(ExecuteCloseCommand);

        // Starting in the fetching state keeps checkout disabled and the button text empty until
        // CheckRenewal finishes.
        IsFetchingPrice = true;
    }

    private async Task ExecuteCheckoutCommand()
    {
        // This is set before the modal is popped. The close command pops the same modal without
        // setting it, so the flag is the only thing that tells the two exits apart.
        IsCheckingOut = true;
        await Navigation.PopModalSafely(true);
    }

    private async Task ExecuteTermsCommand()
    {
        await new VehicleRegistrationRenewalTermsPopup().Show(true);
    }

    private async Task ExecuteAcceptTermsCommand()
    {
        // Each tap flips the flag. The setter re-announces IsReadyForCheckout, so the checkout
        // binding follows the toggle.
        IsTermsOfServiceAccepted = !IsTermsOfServiceAccepted;
    }

    public async Task OnAppearing()
    {
        await CheckRenewal();
    }

    private async Task CheckRenewal()
    {
        
        // A missing registration or a registration with no reference id stops here without calling
        // the service. The fetching flag is still cleared so the error state can show.
        if(VehicleRegistration?.ReferenceId == null)
        {
            IsFetchingPrice = false;
            HasErrors = true;
            ErrorMessage = "It looks like this Vehicle Registration no longer exists. Please contact our support team for further assistance";
            return;
        }
        
        var eligibility = await vehicleRegistrationService.CheckRenewal(RequestConfig.Background, VehicleRegistration.ReferenceId.Value);
        
        // The flag is cleared before the result is checked, so all three outcomes below finish
        // with fetching off.
        IsFetchingPrice = false;
        
        if(eligibility == null)
        {
            HasErrors = true;
            ErrorMessage = "There was an issue fetching your price. Please contact our support team for further assistance";
        }
        else if(!eligibility.IsEligible)
        {
            HasErrors = true;
            ErrorMessage = "It looks like this Vehicle Registration is no longer eligible for renewal. Please contact our support team for further assistance.";
        }
        else
        {
            // Renewal is set only on success. Both error branches leave it null, which is why
            // CheckoutButtonText reads it through a null-conditional.
            Renewal = eligibility;
        }
        
        // The IsFetchingPrice setter already announced the button text while Renewal was still
        // null. The Renewal setter does not announce it, so it is raised again here to pick up the
        // total.
        OnPropertyChanged(nameof(CheckoutButtonText));
    }

    private async Task ExecuteCloseCommand()
    {
        // The modal closes without IsCheckingOut being set.
        await Navigation.PopModalSafely(true);
    }
    
    protected VehicleRegistrationRenewalCheckoutPage ProcessPaymentPage => App.Resolve<VehicleRegistrationRenewalCheckoutPage>();
    public IAsyncCommand TermsCommand { get; set; }
    public IAsyncCommand CheckoutCommand { get; set; }
    public IAsyncCommand AcceptTermsCommand { get; set; }
    public IAsyncCommand CloseCommand { get; set; }

    public bool IsFetchingPrice
    {
        get => isFetchingPrice;
        set
        {
            isFetchingPrice = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(IsPriceCalculated));
            OnPropertyChanged(nameof(IsReadyForCheckout));
            OnPropertyChanged(nameof(CheckoutButtonText));
        }
    }

    public bool IsTermsOfServiceAccepted
    {
        get => isTermsOfServiceAccepted;
        set
        {
            isTermsOfServiceAccepted = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(IsReadyForCheckout));
        }
    }

    /// <summary>
    /// Example: with fetching false and errors false this is true. If either flag is true it is
    /// false.
    /// </summary>
    public bool IsPriceCalculated => !IsFetchingPrice && !HasErrors;
    /// <summary>
    /// The terms, fetching and error setters all re-notify this property, so the binding follows
    /// the price result even when the terms were accepted first.
    /// </summary>
    public bool IsReadyForCheckout => IsTermsOfServiceAccepted && IsPriceCalculated;
    /// <summary>
    /// This is a plain auto-property, so changing it sends no change notification.
    /// </summary>
    public bool IsCheckingOut { get; set; }

    public bool HasErrors
    {
        get => hasErrors;
        set
        {
            // IsPriceCalculated, IsReadyForCheckout and CheckoutButtonText all depend on this
            // flag, so each is re-announced.
            hasErrors = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(IsPriceCalculated));
            OnPropertyChanged(nameof(IsReadyForCheckout));
            OnPropertyChanged(nameof(CheckoutButtonText));
        }
    }

    public string ErrorMessage
    {
        get => errorMessage;
        set
        {
            errorMessage = value;
            OnPropertyChanged();
        }
    }

    public string CheckoutButtonText
    {
        get
        {
            // While fetching, the button shows no text.
            if (IsFetchingPrice)
            {
                return string.Empty;
            }

            if (HasErrors)
            {
                // After an error the button text leaves out the price, since Renewal stays null on
                // error paths.
                return "Checkout";
            }
            
            // Example: a total of 45.50 under en-US gives "Checkout $45.50". A total of zero or
            // less formats as empty and leaves "Checkout " with a trailing space.
            return "Checkout " + Renewal?.TotalFormatted;
        }
      
    }

    public VehicleRegistrationViewModel VehicleRegistration
    {
        get => vehicleRegistration;
        set
        {
            vehicleRegistration = value;
            OnPropertyChanged();
        }
    }

    public VehicleRegistrationRenewalDetailsModel Renewal
    {
        get => renewal;
        set
        {
            renewal = value;
            OnPropertyChanged();
        }
    }
}
