/*
 * Code-behind for a Xamarin.Forms page that receives its view model through the constructor,
 * passes it this page's navigation, then binds the page to it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.MedicaidCard.Pages.Link
{
    public partial class MedicaidCardLinkPage : BaseContentPage
    {
        readonly MedicaidCardLinkPageViewModel viewModel;

        public MedicaidCardLinkPage(MedicaidCardLinkPageViewModel viewModel)
        {
            InitializeComponent();

            this.viewModel = viewModel;
            // Hands the view model this page's navigation stack before binding.
            this.viewModel.Navigation = Navigation;

            BindingContext = viewModel;
        }
    }
}
