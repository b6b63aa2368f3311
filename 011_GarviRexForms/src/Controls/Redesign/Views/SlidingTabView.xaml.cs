/*
 * Builds a tab view whose indicator and strip background each take one equal share of the screen
 * width, measured once when it is constructed.
 */
using GarviRex.Forms.Controls.Redesign.Views;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Redesign.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SlidingTabView : TabView
    {
        public SlidingTabView()
        {
            InitializeComponent();

            // Workaround to set the width of the tab
            int tabCount = 2;
            // Pixels divided by density gives device-independent units; for example, 1080 px at
            // density 2.75 is about 392.7.
            var displayWidth = DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;
            // Margins are read after InitializeComponent, so margins set in XAML are subtracted.
            TabIndicatorView.WidthRequest = (displayWidth - (Margin.Left + Margin.Right) - 4) / tabCount;
            TabStripBackgroundView.WidthRequest = (displayWidth - (Margin.Left + Margin.Right) -4) / tabCount;
        }
    }
}
