/*
 * Code-behind for a page that passes its Navigation to the injected view model, binds to that view
 * model, and forwards appearing and disappearing to it.
 */
using GarviRex.Forms.Features.Mdl.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Mdl.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TrustedReadersPage : ContentPage
    {
        /// <summary>
        /// Kept to call the view model's lifecycle hooks.
        /// </summary>
        readonly TrustedReadersPageViewModel vm;

        public TrustedReadersPage(TrustedReadersPageViewModel viewModel)
        {
            InitializeComponent();

            viewModel.Navigation = Navigation;
            vm = viewModel;
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            // Runs each time the page becomes visible, not only after construction.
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
