/*
 * Loads the compiled page, lets the view model navigate through this page's Navigation, then makes
 * the view model the binding context.
 */
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.HealthCard.Pages.Dependent
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddHealthCardDependentPage : BaseContentPage
    {
        public AddHealthCardDependentPage(AddHealthCardDependentPageViewModel viewModel)
        {
            InitializeComponent();
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
        }
    }
}
