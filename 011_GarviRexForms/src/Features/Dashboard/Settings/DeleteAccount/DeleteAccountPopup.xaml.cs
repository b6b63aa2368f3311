/*
 * Xamarin.Forms popup page whose compiled XAML binds to a delete-account view model passed into
 * its constructor.
 */
using GarviRex.Forms.Controls.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Dashboard.Settings.DeleteAccount
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeleteAccountPopup : BasePopupPage
    {
        public DeleteAccountPopupViewModel ViewModel { get; }
        
        public DeleteAccountPopup(DeleteAccountPopupViewModel viewModel)
        {
            InitializeComponent();

            // One instance serves as both binding context and ViewModel, so code calling ViewModel
            // changes what the XAML shows.
            this.BindingContext = this.ViewModel = viewModel;
        }
    }
}
