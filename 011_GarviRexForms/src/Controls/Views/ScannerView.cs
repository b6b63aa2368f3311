/*
 * A content view that fills its parent on both axes and adds no margin or padding of its own.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Views
{
    public class ScannerView : ContentView
    {
        public ScannerView()
        {
            VerticalOptions = LayoutOptions.FillAndExpand;
            HorizontalOptions = LayoutOptions.FillAndExpand;
            Margin = 0;
            Padding = 0;
        }
    }
}
