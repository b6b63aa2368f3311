/*
 * Inflates the head-of-household link page from XAML, then hands the injected view model this
 * page's navigation and makes it the binding source.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Features.MedicaidCard.Pages.Link
{
    public partial class HeadOfHouseholdLinkPage : BaseContentPage
    {
        private readonly HeadOfHouseholdLinkPageViewModel viewModel;

        public HeadOfHouseholdLinkPage(HeadOfHouseholdLinkPageViewModel viewModel)
        {
            InitializeComponent();
            this.viewModel = viewModel;
            viewModel.Navigation = Navigation;
            // Assigned after Navigation, so bindings attach to a view model that already holds
            // navigation.
            BindingContext = viewModel;
        }
    }
}
