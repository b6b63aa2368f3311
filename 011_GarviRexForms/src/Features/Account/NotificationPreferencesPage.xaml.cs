/*
 * Code-behind that loads the compiled notification preferences page and passes its view model to
 * the BasePage constructor.
 */
using GarviRex.Forms.Features.Shared;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationPreferencesPage : BasePage
    {
        public NotificationPreferencesPage(NotificationPreferencesPageViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
