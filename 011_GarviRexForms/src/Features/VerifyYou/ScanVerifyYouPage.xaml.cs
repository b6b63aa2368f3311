/*
 * Scanner page whose company picker is refreshed through the view model when opened by URI
 * navigation and focused from the toolbar.
 */
using GarviRex.Forms.AppLinks;
using Xamarin.CommunityToolkit.UI.Views;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GarviRex.Forms.Helpers;

namespace GarviRex.Forms.Features.VerifyYou
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScanVerifyYouPage : Scanner.ScannerPage, IUriNavigatablePage
    {
        public ScanVerifyYouPage()
        {
            InitializeComponent();
            // Shrinks the picker to one unit square only on Android 9 or later; a version string
            // that doesn't parse as a number leaves it full size.
            if (Device.RuntimePlatform == Device.Android && double.TryParse(DeviceInfo.Current.Version, out double v) && v >= 9)
            {
                this.companyPicker.HeightRequest = this.companyPicker.WidthRequest = 1;
            }
        }

        public Page Page => this;

        /// <summary>
        /// Ignores the parameters and completes synchronously.
        /// </summary>
        Task IUriNavigatablePage.Initialize(Dictionary<string, string> parameters)
        {
            (BindingContext as ScanVerifyYouViewModel).CompanyChangedCommand.Execute(null);
            return Task.CompletedTask;
        }

        private void ToolbarItem_Clicked(object sender, System.EventArgs e)
        {
            this.companyPicker.Focus();
        }
    }
}
