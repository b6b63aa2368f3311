/*
 * Code-behind for a Xamarin.Forms page that passes its navigation and a renewal eligibility
 * contract to a ProcessOrderViewModel, and darkens a full-height background behind the renewal
 * modal while shown.
 */
using GarviRex.Common.Unified.Features.Renewals;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.OrderWorkflow
{
    public partial class ProcessOrderPage
    {
        public ProcessOrderPage(ProcessOrderViewModel viewModel)
        {
            InitializeComponent();
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
        }

        /// <summary>
        /// Returns the same page so creation and initialization can be chained; the cast throws if
        /// BindingContext was replaced by another type.
        /// </summary>
        public virtual ProcessOrderPage Initialize(RenewalEligibilityContract contract)
        {
            ((ProcessOrderViewModel)BindingContext).Initialize(contract);
            return this;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            backgroundLayout.BackgroundColor = Color.Black;
            // Both heights match the main page as measured each time the page appears.
            backgroundLayout.HeightRequest = Application.Current.MainPage.Height;
            renewalModal.Margin = Resource.Helpers.Margins.RenewalModal;
            renewalModal.HeightRequest = Application.Current.MainPage.Height;
        }

        protected override void OnDisappearing()
        {
            // Reverts the black set in OnAppearing.
            backgroundLayout.BackgroundColor = Color.Transparent;
            base.OnDisappearing();
        }
    }
}
