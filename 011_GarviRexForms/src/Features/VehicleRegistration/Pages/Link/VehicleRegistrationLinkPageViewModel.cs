/*
 * Backs a page where the user enters a vehicle's VIN, model year, licence plate number, acquired
 * date and expiration date, and sends them to be provisioned as a vehicle registration. Each field
 * setter asks LinkCommand to re-check whether it can run. That check runs all five validators, so
 * it also refreshes error messages as the user types. Per-field unfocused commands turn a
 * validator's result into the matching HasError flag. PopulateScannedBarcodeData fills the fields
 * from a scanned registration. The link command builds a request, calls the base class's
 * Provision, and then either shows an error or navigates away.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.VehicleRegistration.Contracts;
using GarviRex.Forms.Features.VehicleRegistration.Pages.List;
using GarviRex.Forms.Features.VehicleRegistration.Services;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Helpers;
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using GarviRex.Common.Unified.Features.SelriVex.Extensions;
using GarviRex.Common.Unified.Features.SelriVex.Helpers;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Link
{
    public class VehicleRegistrationLinkPageViewModel : BaseVehicleRegistrationPageViewModel
    {
        /// <summary>
        /// Backing fields are initialised directly, not through the property setters. The setters
        /// call LinkCommand.RaiseCanExecuteChanged, and LinkCommand is not assigned until the
        /// constructor body runs.
        /// </summary>
        private bool yearHasError = false;
        private bool vinHasError = false;
        private bool licensePlateNumberHasError = false;
        private bool acquiredDateHasError = false;
        private bool expirationDateHasError = false;

        private string year = string.Empty;
        private string yearErrorMessage = string.Empty;

        private string vin = string.Empty;
        private string vinErrorMessage = string.Empty;

        private string licensePlateNumber = string.Empty;
        private string licensePlateNumberErrorMessage = string.Empty;

        private string acquiredDateErrorMessage = string.Empty;
        private string expirationDateErrorMessage = string.Empty;

        private string acquiredDate = string.Empty;
        private string expirationDate = string.Empty;

        public VehicleRegistrationLinkPageViewModel(IVehicleRegistrationService vehicleRegistrationService) : base(vehicleRegistrationService)
        {
            // LinkCommand is created first, so that any setter run after construction can call
            // RaiseCanExecuteChanged on it.
            LinkCommand = new AsyncCommand(ExecuteLinkCommand, CanExecuteAddVehicle);
            VINUnfocusedCommand = new Command(ExecuteVINUnfocused);
            YearUnfocusedCommand = new Command(ExecuteYearUnfocused);
            LicensePlateNumberUnfocusedCommand = new Command(ExecuteLicensePlateNumberUnfocused);
            AcquiredDateUnfocusedCommand = new Command(ExecuteAcquiredDateUnfocused);
            ExpirationDateUnfocusedCommand = new Command(ExecuteExpirationDateUnfocused);
        }

        /// <summary>
        /// All five trimmed fields must be non-empty before any validator runs, because the
        /// &amp;&amp; chain short-circuits. The validators then run in the order VIN, year, plate,
        /// acquired date, expiration date and stop at the first failure. As a side effect, each
        /// validator that fails writes its error message. Only the first failing field's message
        /// changes in a given pass.
        /// </summary>
        private bool CanExecuteAddVehicle()
        {
            return !string.IsNullOrEmpty(Year.Trim()) &&
                   !string.IsNullOrEmpty(VIN.Trim()) &&
                   !string.IsNullOrEmpty(AcquiredDate.Trim()) && 
                   !string.IsNullOrEmpty(ExpirationDate.Trim()) &&
                   !string.IsNullOrEmpty(LicensePlateNumber.Trim()) &&
                   ValidateVIN() && ValidateYear() && ValidateLicensePlateNumber() && 
                   ValidateAcquiredDate() && ValidateExpirationDate();
        }

        private async Task ExecuteLinkCommand()
        {
            // DriversLicenseNumber is taken from the app-wide licence state, not from this page.
            // Every other field is copied from the page's current values.
            var request = new VehicleRegistrationProvisionDto
            {
                VIN = VIN,
                Year = Year,
                Number = VIN,
                LicensePlateNumber = LicensePlateNumber,
                AcquiredDate = AcquiredDate,
                ExpirationDate = ExpirationDate,
                DriversLicenseNumber = App.LicenseState.DriverLicenseNumber
            };

            var result = await Provision(request);
            // A null result from Provision is treated as a failed call: a generic error dialog is
            // shown and the page stays open with its entries intact.
            if (result == null)
            {
                await DialogService.ShowError("There was an error. Please try again.", "Oops");
                return;
            }

            // When the response type is not provisionable, the method ends here without a dialog
            // or navigation.
            if (result.SearchResponseType.IsProvisionable())
            {
                // If the disclaimer page is somewhere in the navigation stack, the stack is
                // cleared back to the root and the registration list page is pushed with the
                // "homePage" route. Otherwise this page is simply popped off the stack.
                if (Navigation.StackContains("concealedCarryPermitDisclaimerPage"))
                {
                    await Navigation.PushOnRootAndClear(App.Resolve<VehicleRegistrationListPage>(), "homePage");
                }
                else
                {
                    await Navigation.PopPageSafely();
                }
            }
        }

        /// <summary>
        /// Nullable strings from the scanned model become empty strings, so that the Trim calls in
        /// CanExecuteAddVehicle do not see null.
        /// </summary>
        public void PopulateScannedBarcodeData(VehicleRegistrationViewModel vm)
        {
            VIN = vm.VIN ?? string.Empty;
            OnPropertyChanged(nameof(VIN));

            LicensePlateNumber = vm.LicensePlateNumber ?? string.Empty;
            OnPropertyChanged(nameof(LicensePlateNumber));
            
            // The expiration date is formatted as a two-digit month followed by a four-digit year,
            // giving six characters with no separator.
            ExpirationDate = vm.ExpirationDate.ToString("MMyyyy");
            OnPropertyChanged(nameof(ExpirationDate));

            Year = vm.Description?.Year ?? string.Empty;
            OnPropertyChanged(nameof(Year));

            // The acquired date uses month, day, then four-digit year, giving eight characters. A
            // missing acquired date leaves the field empty, and its validator then reports it as
            // not provided.
            AcquiredDate = vm.AcquiredDate?.Date.ToString("MMddyyyy") ?? string.Empty;
            OnPropertyChanged(nameof(AcquiredDate));

            // Validation runs after every field is assigned, so that error messages reflect the
            // complete scanned data, not a partially filled form.
            ValidateForm();
        }

        /// <summary>
        /// Refreshes the year, plate and acquired-date error messages, then raises
        /// RaiseCanExecuteChanged so the link button's state is recomputed from the new values.
        /// </summary>
        private void ValidateForm()
        {
            ValidateYear();
            ValidateLicensePlateNumber();
            ValidateAcquiredDate();

            LinkCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Each validator checks presence first, then length, then content, and returns false at
        /// the first failed check after storing that check's message. On success it returns true
        /// and leaves the previous message unchanged.
        /// </summary>
        private bool ValidateVIN()
        {
            if (string.IsNullOrEmpty(VIN))
            {
                VINErrorMessage = "VIN must be provided";
                return false;
            }

            // The length and content checks live in VehicleRegistrationValidation. The messages
            // here describe the limits the UI reports: 1 to 17 characters for a VIN.
            if (!VehicleRegistrationValidation.IsValidVINLength(VIN))
            {
                VINErrorMessage = "VIN must be between 1 and 17 characters long.";
                return false;
            }

            if (!VehicleRegistrationValidation.IsValidVINString(VIN))
            {
                VINErrorMessage = "VIN is invalid";
                return false;
            }

            return true;
        }
        
        private bool ValidateYear()
        {
            if (string.IsNullOrEmpty(Year))
            {
                YearErrorMessage = "Year must be provided";
                return false;
            }

            // The length check is separate from the value check, so a three-character entry gets
            // the "4 digits" message, not "invalid".
            if (!VehicleRegistrationValidation.IsValidYearLength(Year))
            {
                YearErrorMessage = "Year must be 4 digits";
                return false;
            }

            if (!VehicleRegistrationValidation.IsValidYear(Year))
            {
                YearErrorMessage = "Year is invalid";
                return false;
            }

            return true;
        }
        
        private bool ValidateLicensePlateNumber()
        {
            if (string.IsNullOrEmpty(LicensePlateNumber))
            {
                LicensePlateNumberErrorMessage = "License Plate Number must be provided";
                return false;
            }
            // The user-facing limit for a plate number is 1 to 8 characters.
            if (!VehicleRegistrationValidation.IsValidLicensePlateNumberLength(LicensePlateNumber))
            {
                LicensePlateNumberErrorMessage = "License Plate Number must between 1 and 8 characters long";
                return false;
            }

            if (!VehicleRegistrationValidation.IsValidLicensePlateNumber(LicensePlateNumber))
            {
                LicensePlateNumberErrorMessage = "License Plate Number is invalid";
                return false;
            }

            return true;
        }
        
        private bool ValidateAcquiredDate()
        {
            if (string.IsNullOrEmpty(AcquiredDate))
            {
                AcquiredDateErrorMessage = "Acquired Date must be provided";
                return false;
            }

            // Date validity is decided entirely by VehicleRegistrationValidation on the raw
            // string, in the MMddyyyy form this page produces from a scan.
            if (!VehicleRegistrationValidation.IsValidAcquiredDate(AcquiredDate))
            {
                AcquiredDateErrorMessage = "Invalid Acquired Date";
                return false;
            }

            return true;
        }
        
        private bool ValidateExpirationDate()
        {
            if (string.IsNullOrEmpty(ExpirationDate))
            {
                ExpirationDateErrorMessage = "Expiration Date must be provided";
                return false;
            }

            // The expiration string is checked as entered. Scanned values arrive in MMyyyy form.
            if (!VehicleRegistrationValidation.IsValidExpirationDate(ExpirationDate))
            {
                ExpirationDateErrorMessage = "Invalid Expiration Date";
                return false;
            }

            return true;
        }

        /// <summary>
        /// The unfocused handlers set HasError to the inverse of the validator's result. This is
        /// the only place the two date fields' HasError flags are driven, because their
        /// error-message setters do not touch them.
        /// </summary>
        private void ExecuteVINUnfocused(object obj)
        {
            // A passing VIN validation clears VINHasError here even though VINErrorMessage keeps
            // its last text.
            VINHasError = !ValidateVIN();
        }

        private void ExecuteYearUnfocused(object obj)
        {
            YearHasError = !ValidateYear();
        }

        private void ExecuteLicensePlateNumberUnfocused(object obj)
        {
            LicensePlateNumberHasError = !ValidateLicensePlateNumber();
        }

        private void ExecuteAcquiredDateUnfocused(object obj)
        {
            AcquiredDateHasError = !ValidateAcquiredDate();
        }

        private void ExecuteExpirationDateUnfocused(object obj)
        {
            ExpirationDateHasError = !ValidateExpirationDate();
        }

        public IAsyncCommand LinkCommand { get; }

        public IAsyncCommand ScanCommand { get; }

        public Command VINUnfocusedCommand { get; }

        public Command AcquiredDateUnfocusedCommand { get; set; }

        public Command ExpirationDateUnfocusedCommand { get; set; }

        public Command LicensePlateNumberUnfocusedCommand { get; set; }

        public Command YearUnfocusedCommand { get; set; }
        
        /// <summary>
        /// Every input setter raises property-changed and then RaiseCanExecuteChanged. When the
        /// bound control re-queries CanExecuteAddVehicle, all validators run again on each edit.
        /// </summary>
        public string Year
        {
            get => year;
            set
            {
                year = value;
                OnPropertyChanged(nameof(Year));
                LinkCommand.RaiseCanExecuteChanged();
            }
        }
        
        /// <summary>
        /// Assigning a non-empty message also sets YearHasError to true, so a validator failure
        /// marks the field in error without waiting for the unfocused command.
        /// </summary>
        public string YearErrorMessage
        {
            get => yearErrorMessage;
            set
            {
                yearErrorMessage = value;
                YearHasError = !string.IsNullOrEmpty(value);
                OnPropertyChanged(nameof(YearErrorMessage));
            }
        }

        public bool YearHasError
        {
            get => yearHasError;
            set
            {
                yearHasError = value;
                OnPropertyChanged(nameof(YearHasError));
            }
        }
        
        public string VIN
        {
            get => vin;
            set
            {
                vin = value;
                OnPropertyChanged(nameof(VIN));
                LinkCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// VINHasError is updated and notified before the new message is stored. Listeners reacting
        /// to VINHasError therefore still read the previous VINErrorMessage.
        /// </summary>
        public string VINErrorMessage
        {
            get => vinErrorMessage;
            set
            {
                VINHasError = !string.IsNullOrEmpty(value);
                vinErrorMessage = value;
                OnPropertyChanged(nameof(VINErrorMessage));
            }
        }

        public bool VINHasError
        {
            get => vinHasError;
            set
            {
                vinHasError = value;
                OnPropertyChanged(nameof(VINHasError));
            }
        }
        
        public string LicensePlateNumber
        {
            get => licensePlateNumber;
            set
            {
                licensePlateNumber = value;
                OnPropertyChanged(nameof(LicensePlateNumber));
                LinkCommand.RaiseCanExecuteChanged();
            }
        }

        public string LicensePlateNumberErrorMessage
        {
            get => licensePlateNumberErrorMessage;
            set
            {
                licensePlateNumberErrorMessage = value;
                LicensePlateNumberHasError = !string.IsNullOrEmpty(value);
                OnPropertyChanged(nameof(LicensePlateNumberErrorMessage));
            }
        }

        public bool LicensePlateNumberHasError
        {
            get => licensePlateNumberHasError;
            set
            {
                licensePlateNumberHasError = value;
                OnPropertyChanged(nameof(LicensePlateNumberHasError));
            }
        }
        
        /// <summary>
        /// Unlike the year, VIN and plate message setters, this setter does not change
        /// AcquiredDateHasError. That flag is set only by the acquired-date unfocused handler.
        /// </summary>
        public string AcquiredDateErrorMessage
        {
            get => acquiredDateErrorMessage;
            set
            {
                acquiredDateErrorMessage = value;
                OnPropertyChanged(nameof(AcquiredDateErrorMessage));
            }
        }

        public string AcquiredDate
        {
            get => acquiredDate;
            set
            {
                acquiredDate = value;
                OnPropertyChanged(nameof(AcquiredDate));
                LinkCommand.RaiseCanExecuteChanged();
            }
        }

        public bool AcquiredDateHasError
        {
            get => acquiredDateHasError;
            set
            {
                acquiredDateHasError = value;
                OnPropertyChanged(nameof(AcquiredDateHasError));
            }
        }
        
        /// <summary>
        /// This setter also leaves ExpirationDateHasError alone, so a failed check during
        /// CanExecute updates the text but not the error flag.
        /// </summary>
        public string ExpirationDateErrorMessage
        {
            get => expirationDateErrorMessage;
            set
            {
                expirationDateErrorMessage = value;
                OnPropertyChanged(nameof(ExpirationDateErrorMessage));
            }
        }

        public string ExpirationDate
        {
            get => expirationDate;
            set
            {
                expirationDate = value;
                OnPropertyChanged(nameof(ExpirationDate));
                LinkCommand.RaiseCanExecuteChanged();
            }
        }

        public bool ExpirationDateHasError
        {
            get => expirationDateHasError;
            set
            {
                expirationDateHasError = value;
                OnPropertyChanged(nameof(ExpirationDateHasError));
            }
        }
    }
}
