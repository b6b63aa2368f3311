/*
 * Wraps the given view model in a Xamarin.Forms page, sharing the page's navigation with it and
 * binding the page to it.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Account
{
    public partial class ForgotEmailPage : ContentPage
    {
        public ForgotEmailPage(ForgotEmailViewModel viewModel)
        {
            InitializeComponent();

            // Hands the view model this page's navigation stack so it can push or pop pages.
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
        }
    }
}
