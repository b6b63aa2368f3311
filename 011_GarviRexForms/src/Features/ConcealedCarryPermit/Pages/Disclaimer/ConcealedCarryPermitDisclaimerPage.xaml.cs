/*
 * Loads the compiled disclaimer page, gives the view model this page's Navigation and binds it.
 * LicenseRequired is true, so this page is left when the licence is removed.
 */
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.ConcealedCarryPermit.Pages.Disclaimer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConcealedCarryPermitDisclaimerPage : BaseContentPage
    {
        public ConcealedCarryPermitDisclaimerPage(ConcealedCarryPermitDisclaimerPageViewModel viewModel)
        {
            InitializeComponent();
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
        }

        public override bool LicenseRequired => true;
    }
}
