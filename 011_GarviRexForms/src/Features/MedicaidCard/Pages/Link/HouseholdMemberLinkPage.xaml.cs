/*
 * Builds the household member link page from XAML and binds it to an injected view model, which
 * also receives the page's navigation.
 */
using GarviRex.Forms.Controls.Entries;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.MedicaidCard.Pages.Link
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HouseholdMemberLinkPage : BaseContentPage
    {
        private readonly HouseholdMemberLinkPageViewModel viewModel;

        public HouseholdMemberLinkPage(HouseholdMemberLinkPageViewModel viewModel)
        {
            InitializeComponent();

            this.viewModel = viewModel;
            // Set before binding so the view model can navigate from this page.
            this.viewModel.Navigation = Navigation;
            BindingContext = viewModel;
        }
    }
}
