/*
 * Loads the forgot-password page from its XAML, gives the supplied view model this page's
 * navigation, then binds the page to it.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Account
{
    public partial class ForgotPasswordPage : ContentPage
    {
        public ForgotPasswordPage(ForgotPasswordViewModel viewModel)
        {
            InitializeComponent();
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
        }
    }
}
