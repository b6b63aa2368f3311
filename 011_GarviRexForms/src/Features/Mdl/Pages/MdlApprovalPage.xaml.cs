/*
 * Code-behind for a Xamarin.Forms page: the constructor passes its view model to BasePage, then
 * loads the XAML-defined layout.
 */
using GarviRex.Forms.Features.Shared;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Mdl.Pages
{
    public partial class MdlApprovalPage : BasePage
    {

        public MdlApprovalPage(MdlApprovalPageViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
