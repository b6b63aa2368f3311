/*
 * Backs the vehicle registration details screen. It loads one registration by its reference id,
 * turns its tax and fee JSON into display lists and totals, and exposes commands to refresh,
 * remove, view the certificate or open a help menu. Assigning VehicleRegistration drives the rest:
 * the setter rebuilds the tax and fee data, then clears IsLoadingVehicleDetails. Clearing that
 * flag raises the change notifications for every derived and tax or fee property at once. A load
 * therefore follows a fixed order: set the flag, fetch the record, then assign it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Popups.VehicleRegistrations;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.VehicleRegistration.Pages.Certificate;
using GarviRex.Forms.Features.VehicleRegistration.Pages.List;
using GarviRex.Forms.Features.VehicleRegistration.Services;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Services;
using Newtonsoft.Json;
using Xamarin.CommunityToolkit.ObjectModel;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Details
{
    public class VehicleRegistrationDetailsPageViewModel : BaseVehicleRegistrationPageViewModel
    {
        /// <summary>
        /// Used only by the FAQ entry of the help menu.
        /// </summary>
        private readonly IOpenUrlService openUrlService;
        private VehicleRegistrationViewModel vehicleRegistration;
        private bool isLoadingVehicleDetails;
        private bool showTaxAndFeeInfo;

        public VehicleRegistrationDetailsPageViewModel(IVehicleRegistrationService vehicleRegistrationService, IOpenUrlService openUrlService) : base(vehicleRegistrationService)
        {
            this.openUrlService = openUrlService;
            // Each command is bound once here, so the properties below stay the same objects for
            // the life of the view model.
            RefreshCommand = new AsyncCommand(ExecuteRefreshCommand);
            RemoveCommand = new AsyncCommand(ExecuteRemoveCommand);
            CertificateCommand = new AsyncCommand(ExecuteCertificateCommand);
            OpenMenuCommand = new AsyncCommand(ExecuteOpenMenuCommand);
        }

        public IAsyncCommand RefreshCommand { get; set; }
        public IAsyncCommand RemoveCommand { get; set; }
        public IAsyncCommand CertificateCommand { get; set; }
        public IAsyncCommand OpenMenuCommand { get; set; }
        
        /// <summary>
        /// Taxes, Fees and the three totals are plain properties; bindings learn of new values only
        /// through the notifications raised when IsLoadingVehicleDetails changes.
        /// </summary>
        public ObservableCollection<KeyValuePair<string, string>> Taxes { get; set; }
        public ObservableCollection<KeyValuePair<string, string>> Fees { get; set; }

        public string TotalTaxes { get; set; } = "$0.00";

        public string TotalFees { get; set; } = "$0.00";

        public string TotalTaxesAndFees { get; set; } = "$0.00";

        public bool ShowTaxAndFeeInfo
        {
            // Reads as false while loading, so the tax section stays hidden until a load finishes,
            // whatever the stored value.
            get => !IsLoadingVehicleDetails && showTaxAndFeeInfo;
            set
            {
                showTaxAndFeeInfo = value;
                OnPropertyChanged(nameof(ShowTaxAndFeeInfo));
                OnPropertyChanged(nameof(HasTaxesError));
            }
        }

        /// <summary>
        /// Details count as present only when both the certificate image and the barcode are
        /// non-empty; a missing registration gives false.
        /// </summary>
        public bool HasDetails => !string.IsNullOrEmpty(VehicleRegistration?.CertificateImage) && !string.IsNullOrEmpty(VehicleRegistration?.Barcode);
        public bool ShowDetails => !IsLoadingVehicleDetails && HasDetails;
        public bool HasDetailsError => !IsLoadingVehicleDetails && !HasDetails;

        /// <summary>
        /// Because ShowTaxAndFeeInfo is already false while loading, both this and
        /// ShowTaxAndFeeInfo read false during a load. Only one of the two can be true afterwards.
        /// </summary>
        public bool HasTaxesError => !IsLoadingVehicleDetails && !ShowTaxAndFeeInfo;
        
        public bool IsLoadingVehicleDetails
        {
            get => isLoadingVehicleDetails;
            set
            {
                isLoadingVehicleDetails = value;
                OnPropertyChanged(nameof(IsLoadingVehicleDetails));
                OnPropertyChanged(nameof(HasDetails));
                OnPropertyChanged(nameof(ShowDetails));
                OnPropertyChanged(nameof(HasDetailsError));
                OnPropertyChanged(nameof(Taxes));
                OnPropertyChanged(nameof(Fees));
                OnPropertyChanged(nameof(TotalFees));
                OnPropertyChanged(nameof(TotalTaxes));
                OnPropertyChanged(nameof(TotalTaxesAndFees));
                OnPropertyChanged(nameof(ShowTaxAndFeeInfo));
                OnPropertyChanged(nameof(HasTaxesError));
            }
        }

        public VehicleRegistrationViewModel VehicleRegistration
        {
            get => vehicleRegistration;
            set
            {
                vehicleRegistration = value;
                OnPropertyChanged(nameof(VehicleRegistration));

                if (vehicleRegistration != null)
                {
                    // Runs before the loading flag is cleared below, so the notifications raised
                    // by that change publish the freshly built lists and totals.
                    InitializeTaxesAndFees();
                }
                
                // This also runs when the fetched value is null, so a failed lookup still ends the
                // loading state.
                if (IsLoadingVehicleDetails)
                {
                    IsLoadingVehicleDetails = false;
                }
            }
        }

        /// <summary>
        /// A new collection is built on every read: name, street, then city, state and zip joined
        /// by single spaces, for example "Springfield IL 62701".
        /// </summary>
        public ObservableCollection<string> OwnerInformationItems => new ObservableCollection<string>
        {
            VehicleRegistration.OwnerName,
            VehicleRegistration.Street,
            string.Join(" ", VehicleRegistration.City, VehicleRegistration.State, VehicleRegistration.ZipCode)
        };
        private bool isRefreshing;
        public bool IsRefreshing
        {
            get => isRefreshing;
            set
            {
                isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }

        public Task ExecuteLoadDetailsBackground()
        {
            // Same load as the refresh command but with the background request config, and without
            // the null check that navigates away.
            return LoadVehicleDetails(RequestConfig.Background);
        }

        private async Task ExecuteRefreshCommand()
        {
            await LoadVehicleDetails(RequestConfig.Default);

            // Resets the pull-to-refresh indicator only after the load has completed.
            IsRefreshing = false;
            
            // A null result means the lookup by the current reference id returned nothing, so the
            // user is told and returned to the root page.
            if (VehicleRegistration == null)
            {
                await DialogService.ShowAlert("Invalid", "Selected vehicle registration is no longer valid.", "Close");
                await Navigation.PopToRootAsync();
            }
        }

        private async Task ExecuteOpenMenuCommand()
        {
            var menu = new FindVehiclesMenuPopup("vehicleRegFindPopup");

            // The menu offers three actions, Find My Vehicle(s), Submit Support Request and FAQs,
            // plus a dismiss entry.
            menu.AddPositiveAction("Find My Vehicle(s)", FindMyVehicles, true);
            menu.AddPositiveAction("Submit Support Request", async () =>
            {
                await Navigation.PushAsync(App.Resolve<VehicleRegistrationSupportRequest>());
            });
            menu.AddPositiveAction("FAQs", async () =>
            {
                // Open reports failure by returning false; the error dialog then gives the support
                // address as text instead.
                if (!await openUrlService.Open("https://wallet-help.example/support/#faq-vehicleregistration"))
                {
                    await DialogService.ShowError(
                        $"It looks like there was an error opening our support link. Please visit www.wallet-help.example/support for further help.",
                        "Oops", "Close");
                }
            });
            menu.AddDismiss();

            await menu.Show();
        }

        private async Task FindMyVehicles()
        {
            await Features.VehicleRegistration.Helpers.VehicleRegistrationNavigationHelper.NavigateToListVehicleRegistrationPage(Navigation);
        }

        private async Task ExecuteRemoveCommand()
        {
            var confirm = await DialogService.ShowConfirm("Remove Vehicle Registration?", "Are you sure you want to remove your Vehicle Registration?", "Remove", "Cancel");

            // Cancelling the confirmation leaves the registration and navigation untouched.
            if (!confirm)
            {
                return;
            }
            
            await RemoveRegistration();
        }

        private async Task RemoveRegistration()
        {
            // A missing reference id becomes 0 through GetValueOrDefault.
            var result = await vehicleRegistrationService.Delete(RequestConfig.Default, VehicleRegistration.ReferenceId.GetValueOrDefault());

            // When Delete returns false, nothing further happens and the page stays open.
            if (result)
            {
                // If any registrations remain, only this page is popped, returning to the previous
                // screen; an empty or null list sends the user to the root page.
                var registrations = await vehicleRegistrationService.FetchList(RequestConfig.Cached);
                if (registrations != null && registrations.Any())
                {
                    await Navigation.PopPageSafely();
                }
                else
                {
                    await Navigation.PopToRootAsync();
                }
            }
        }

        private async Task ExecuteCertificateCommand()
        {
            // The certificate view model gets the registration currently shown and shares this
            // page's Navigation.
            await Navigation.PushAsync(new VehicleRegistrationCertificatePage(new VehicleRegistrationCertificatePageViewModel(VehicleRegistration){Navigation = Navigation}));
        }

        private async Task LoadVehicleDetails(RequestConfig requestConfig)
        {
            // Set first so the UI shows its loading state; the VehicleRegistration setter clears
            // it again once the result is assigned.
            IsLoadingVehicleDetails = true;

            var reg = await GetSingleVehicle(requestConfig, VehicleRegistration.ReferenceId.GetValueOrDefault());
            VehicleRegistration = reg;
        }

        private void InitializeTaxesAndFees()
        {
            // New collections replace the old ones rather than being cleared, so each load starts
            // from empty lists.
            Taxes = new ObservableCollection<KeyValuePair<string, string>>();
            Fees = new ObservableCollection<KeyValuePair<string, string>>();

            // Both fields hold a JSON object of label to amount strings; a null dictionary after
            // deserializing leaves the matching list empty and its total unchanged.
            var taxesDictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(VehicleRegistration.Taxes);
            PopulateTaxes(taxesDictionary);

            var feesDictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(VehicleRegistration.Fees);
            PopulateFees(feesDictionary);

            TotalTaxesAndFees = VehicleRegistration?.TotalCharge;
            // Strips "$" before parsing: "$12.50" gives 12.50 and shows the section, while
            // "$0.00", null or unparseable text leaves 0 and hides it.
            decimal.TryParse(TotalTaxesAndFees?.Replace("$", string.Empty), out var totalTaxesAndFees);
            ShowTaxAndFeeInfo = totalTaxesAndFees > 0.00M;
        }

        private void PopulateTaxes(Dictionary<string, string> taxes)
        {
            if (taxes == null)
            {
                 return; 
            }
            
            // The total row is pulled out of the list into TotalTaxes. For example {"TOTAL
            // TAXES":"$5.00","STATE":"$3.00","COUNTY":"$2.00"} gives TotalTaxes "$5.00" and two
            // list rows.
            const string taxesKey = "TOTAL TAXES";

            // Without an exact "TOTAL TAXES" key, TotalTaxes keeps its earlier value, which starts
            // as "$0.00".
            if (taxes.TryGetValue(taxesKey, out var totalTaxes))
            {
                TotalTaxes = totalTaxes;
            }
            
            foreach (var item in taxes.Where(item => item.Key != taxesKey))
            {
                Taxes.Add(new KeyValuePair<string, string>(item.Key, item.Value));
            }
        }
        
        private void PopulateFees(Dictionary<string, string> fees)
        {
            if (fees == null)
            {
                return; 
            }
            
            // Works like PopulateTaxes: the "TOTAL FEES" entry becomes TotalFees, and every other
            // entry becomes a row in Fees.
            const string feesKey = "TOTAL FEES";
            
            if (fees.TryGetValue(feesKey, out var totalFees))
            {
                TotalFees = totalFees;
            }
            
            // Rows are added in the order the dictionary enumerates them.
            foreach (var item in fees.Where(item => item.Key != feesKey))
            {
                Fees.Add(new KeyValuePair<string, string>(item.Key, item.Value));
            }
        }
    }
}
