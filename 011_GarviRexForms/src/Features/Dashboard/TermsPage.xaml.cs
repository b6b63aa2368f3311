/*
 * Sets up the terms screen from its view model, then adjusts the header, buttons and footer for
 * the device and for whether a reply is needed.
 */
using GarviRex.Forms.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Buttons;

namespace GarviRex.Forms.Features.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TermsPage : ContentPage
    {
        public TermsPage(TermsPageViewModel vm)
        {
            // Given before binding so the view model can navigate from this page.
            vm.Navigation = Navigation;
            BindingContext = vm;
            InitializeComponent();
            vm.Initialize();

            if (DeviceHelper.IsTablet())
            {
                imgHeader.HeightRequest = 500;
            }

            // Only an iOS screen of exactly 320 by 568 gets the smaller button text.
            if (Device.RuntimePlatform == Device.iOS &&
                App.ScreenWidth == 320 &&
                App.ScreenHeight == 568)
            {
                btnAccept.FontSize = 18;
                btnReject.FontSize = 18;
            }

            // With no reply needed, the footer collapses to zero height and the body keeps a
            // 16-unit bottom gap.
            if (!vm.IsResponseNeeded)
            {
                vwBody.Margin = new Thickness(0, 0, 0, 16);
                vwFooterContent.HeightRequest = 0;
            }
        }
    }
}
