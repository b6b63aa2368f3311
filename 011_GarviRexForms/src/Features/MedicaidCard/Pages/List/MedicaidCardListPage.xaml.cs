/*
 * Page whose constructor takes its view model and passes it to the base page before building the
 * XAML layout.
 */
using GarviRex.Forms.Features.Shared;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.MedicaidCard.Pages.List
{
    public partial class MedicaidCardListPage : BasePage
    {
        public MedicaidCardListPage(MedicaidCardListPageViewModel viewModel) : base(viewModel)
        {
            // Creates the controls declared in this page's XAML markup.
            InitializeComponent();
        }
    }
}
