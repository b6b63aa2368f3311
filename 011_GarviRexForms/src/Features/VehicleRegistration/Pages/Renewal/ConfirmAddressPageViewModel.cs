/*
 * Backs a modal page that asks the user to confirm the address on a vehicle registration. The
 * constructor stores the registration, wires the two commands and checks the address once.
 * Confirming records the choice in IsAddressConfirmed and pops the modal, while closing only pops
 * it.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using Xamarin.CommunityToolkit.ObjectModel;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal
{
    public class ConfirmAddressPageViewModel : BaseViewModel
    {
        public ConfirmAddressPageViewModel(VehicleRegistrationViewModel vehicleRegistration)
        {
            VehicleRegistration = vehicleRegistration;
            ConfirmCommand = new AsyncCommand(ExecuteConfirmCommand);
            CloseCommand = new AsyncCommand(ExecuteCloseCommand);

            // Runs after VehicleRegistration is assigned, because the check reads its Address.
            ValidateAddress();
        }

        private void ValidateAddress()
        {
            // Flags an error only when the address is missing or all four fields are empty, so an
            // address with only a street passes.
            if (VehicleRegistration.Address == null || (string.IsNullOrEmpty(VehicleRegistration.Address.Street)
                                                        && string.IsNullOrEmpty(VehicleRegistration.Address.City)
                                                 && string.IsNullOrEmpty(VehicleRegistration.Address.State)
                                                 && string.IsNullOrEmpty(VehicleRegistration.Address.ZipCode)))
            {
                // Nothing in this class sets it back to false.
                HasErrors = true;
            }
        }

        public bool IsAddressConfirmed { get; set; }

        public IAsyncCommand ConfirmCommand { get; set; }

        public IAsyncCommand CloseCommand { get; set; }

        public VehicleRegistrationViewModel VehicleRegistration
        {
            get => vehicleRegistration;
            set
            {
                vehicleRegistration = value;
                OnPropertyChanged(nameof(VehicleRegistration));
            }
        }

        private VehicleRegistrationViewModel vehicleRegistration;

        async Task ExecuteConfirmCommand()
        {
            // Set before the modal is popped, so it is already true when the page closes; Close
            // leaves it unchanged.
            IsAddressConfirmed = true;
            await Navigation.PopModalSafely(false);
        }

        async Task ExecuteCloseCommand()
        {
            await Navigation.PopModalSafely(true);
        }
    }
}
