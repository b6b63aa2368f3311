/*
 * XAML-compiled page whose constructor builds its layout from markup.
 */
using Xamarin.Forms.Xaml;
namespace GarviRex.Forms.Features.License.Pages.Share
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LicenseShareiOSPopup : BaseContentPage
    {
        public LicenseShareiOSPopup()
        {
            // Creates the controls declared in XAML; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
