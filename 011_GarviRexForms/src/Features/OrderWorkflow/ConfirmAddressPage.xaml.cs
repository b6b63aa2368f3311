using GarviRex.Forms.Controls.Redesign.Views;
using Xamarin.Forms;

namespace GarviRex.Forms.Features
{
    /// <summary>
    /// Modal where the user confirms the mailing address before paying: the licence address for a
    /// renewal or duplicate, or the registration's address for a vehicle registration renewal.
    /// </summary>
    public partial class ConfirmAddressPage : ContentPage
    {
        public ConfirmAddressPage(OrderWorkflow.ConfirmAddressPageViewModel viewModel)
            : this(viewModel, new LicenseAddressTable())
        {
        }

        public ConfirmAddressPage(VehicleRegistration.Pages.Renewal.ConfirmAddressPageViewModel viewModel)
            : this(viewModel, new VRAddressTable())
        {
        }

        private ConfirmAddressPage(BaseViewModel viewModel, View table)
        {
            InitializeComponent();
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
            addressTable.Content = table;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            backgroundLayout.BackgroundColor = Color.Black;
            backgroundLayout.HeightRequest = Application.Current.MainPage.Height;
            renewalModal.Margin = Resource.Helpers.Margins.RenewalModal;
            renewalModal.HeightRequest = Application.Current.MainPage.Height;
        }

        protected override void OnDisappearing()
        {
            backgroundLayout.BackgroundColor = Color.Transparent;
            base.OnDisappearing();
        }
    }
}
