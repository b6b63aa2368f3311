/*
 * Shows a Xamarin.Forms page bound to an injected view model and gives that view model the page's
 * navigation object. Each time the page appears, it initializes the view model and, if a card was
 * just linked, shows a success popup once.
 */
using GarviRex.Forms.Configuration.Identifiers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.MedicaidCard.Pages.Details
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicaidCardDetailsPage : BaseContentPage
    {
        private readonly MedicaidCardDetailsPageViewModel viewModel = null;
        public MedicaidCardDetailsPage(MedicaidCardDetailsPageViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.viewModel.Navigation = Navigation;
            BindingContext = viewModel;
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await viewModel.Initialize();

            if (viewModel.CardJustLinked)
            {
                // The flag is cleared before the popup is shown, so later appearances of the page
                // do not show the popup again.
                viewModel.CardJustLinked = false;
                viewModel.ShowSuccessPopup();
            }

        }

    }
}
