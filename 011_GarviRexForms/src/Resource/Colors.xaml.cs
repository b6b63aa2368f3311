/*
 * Resource dictionary whose constructor loads its entries from the paired XAML markup.
 */
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Resource;

public partial class Colors : Xamarin.Forms.ResourceDictionary
{
    public Colors()
    {
        InitializeComponent();
    }
}
