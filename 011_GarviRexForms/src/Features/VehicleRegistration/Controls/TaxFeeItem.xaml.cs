/*
 * Code-behind for a reusable Xamarin.Forms view whose content is loaded from its XAML.
 */
using Xamarin.Forms;
namespace GarviRex.Forms.Features.VehicleRegistration.Controls;

public partial class TaxFeeItem : ContentView
{
	public TaxFeeItem()
	{
		InitializeComponent();
	}
}
