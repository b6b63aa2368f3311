using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.MedicaidCard.Pages.Details
{
    /// <summary>
    /// A card's front or back image on its own.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicaidCardFullScreenPage : BaseContentPage
    {
        public MedicaidCardFullScreenPage(MedicaidCardFullScreenPageViewModel viewModel)
        {
            InitializeComponent();
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
        }
    }
}
