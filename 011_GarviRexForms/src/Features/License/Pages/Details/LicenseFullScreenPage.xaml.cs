using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.License.Pages.Details
{
    /// <summary>
    /// The licence image alone, turned to fill the screen.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LicenseFullScreenPage : BaseContentPage
    {
        public LicenseFullScreenPage(LicenseFullScreenPageViewModel viewModel)
        {
            InitializeComponent();
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
        }

        public override bool LicenseRequired => true;
    }
}
