using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.MedicaidCard.Pages.Shared
{
    /// <summary>
    /// Medicaid contacts, shown modally; Close pops the modal.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicaidInformationPage : BaseContentPage
    {
        public MedicaidInformationPage(MedicaidInformationPageViewModel viewModel)
        {
            InitializeComponent();
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
        }
    }
}
