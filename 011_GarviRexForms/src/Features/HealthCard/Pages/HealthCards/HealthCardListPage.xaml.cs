/*
 * Shows the health card list as a link-navigable page, passing its navigation stack to the
 * injected view model and binding to it. Each time the page appears, it checks the stored licence
 * state and may pop itself before the view model loads.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Forms.AppLinks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.HealthCard.Pages.HealthCards
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HealthCardListPage : BaseContentPage, IUriNavigatablePage
    {
        private readonly HealthCardListPageViewModel viewModel;
        public HealthCardListPage(HealthCardListPageViewModel viewModel)
        {
            InitializeComponent();
            // Set before binding so the view model can navigate on this page's stack.
            viewModel.Navigation = Navigation;
            BindingContext = this.viewModel = viewModel;
        }

        public Page Page => this;

        /// <summary>The link needs no set-up: the cards load when the page appears.</summary>
        public Task Initialize(Dictionary<string, string> parameters = null) => Task.CompletedTask;

        protected async override void OnAppearing()
        {
            // A missing licence state or an empty licence number pops this page.
            if (Configuration.App.LicenseState == null || string.IsNullOrEmpty(Configuration.App.LicenseState.DriverLicenseNumber))
            {
                await Navigation.PopAsync();
            }
            await viewModel.OnAppearing();

            base.OnAppearing();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            // This applies only on iOS, when the allocated height exceeds the scroll view's
            // current height. For example, a height of 600 against a 580 view requests 620.
            if (height > vwScrollView.Height && Device.RuntimePlatform == Device.iOS)
            {
                vwScrollView.HeightRequest = height + 20;
            }
            base.OnSizeAllocated(width, height);
        }
    }
}
