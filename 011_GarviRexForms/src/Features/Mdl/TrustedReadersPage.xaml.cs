/*
 * Builds a page whose bindings resolve against the injected view model, gives that view model the
 * page's navigation, and forwards the page's appearing and disappearing events to it, calling the
 * view model before the base handler each time.
 */
using GarviRex.Forms.Controls.Buttons;
using GarviRex.Forms.Controls.Views;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Mdl
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TrustedReadersPage : ContentPage
    {
        private readonly TrustedReadersPageViewModel vm;

        public TrustedReadersPage(
            TrustedReadersPageViewModel viewModel)
        {
            InitializeComponent();

            // The view model navigates through the page's own navigation stack, which it cannot
            // reach otherwise.
            viewModel.Navigation = Navigation;

            vm = viewModel;
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            vm.OnAppearing();
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            vm.OnDisappearing();
            base.OnDisappearing();
        }

    }
}
