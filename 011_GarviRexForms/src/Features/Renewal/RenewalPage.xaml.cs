/*
 * Hosts the renewal screen as a Xamarin.Forms page bound to a view model that navigates with this
 * page's Navigation. When opened through a URI, Initialize runs the eligibility check command. On
 * appearing, the background turns black and the background and modal take the main page's height;
 * on disappearing, the background turns transparent again.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GarviRex.Forms.AppLinks;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Forms.Resource.Helpers;

namespace GarviRex.Forms.Features.Renewal
{
    public partial class RenewalPage : ContentPage, IUriNavigatablePage
    {

        public RenewalPage(RenewalPageViewModel viewModel)
        {
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
            InitializeComponent();
        }

        public Page Page => this;

        /// <summary>
        /// The parameters are ignored. The command runs with a null argument, and the returned task
        /// is already complete, so callers don't wait for the check.
        /// </summary>
        public Task Initialize(Dictionary<string, string> parameters = null)
        {
            ((RenewalPageViewModel)BindingContext).CheckEligibilityCommand.Execute(null);
            return Task.CompletedTask;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            backgroundLayout.BackgroundColor = Color.Black;
            // Both height requests copy the main page's current height each time the page appears.
            backgroundLayout.HeightRequest = Application.Current.MainPage.Height;
            renewalModal.Margin = Margins.RenewalModal;
            renewalModal.HeightRequest = Application.Current.MainPage.Height;
        }

        protected override void OnDisappearing()
        {
            // This undoes the black background set in OnAppearing.
            backgroundLayout.BackgroundColor = Color.Transparent;
            base.OnDisappearing();
        }
    }
}
