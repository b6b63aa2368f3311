/*
 * Shows a full-height modal over a black backdrop while the page is visible, and clears the
 * backdrop to transparent when it leaves; the constructor gives the view model this page's
 * navigation and binds it.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Duplicate
{
    public partial class DuplicatePage : ContentPage
    {
        public DuplicatePage(DuplicatePageViewModel viewModel)
        {
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            backgroundLayout.BackgroundColor = Color.Black;
            // Both heights are re-read from the main page on each appearance.
            backgroundLayout.HeightRequest = Application.Current.MainPage.Height;
            renewalModal.Margin = Margins.RenewalModal;
            renewalModal.HeightRequest = Application.Current.MainPage.Height;
        }

        protected override void OnDisappearing()
        {
            backgroundLayout.BackgroundColor = Color.Transparent;
            base.OnDisappearing();
        }
    }
}
