/*
 * Code-behind for a Xamarin.Forms view whose layout comes from its XAML file.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.HealthCard
{
    [XamlFilePath("Features/HealthCard/SmartHealthCardView.xaml")]
    public partial class SmartHealthCardView : ContentView
	{
		public SmartHealthCardView ()
		{
			// Builds the elements declared in the XAML.
			InitializeComponent ();
		}
    }
}
