/*
 * Resource dictionary whose constructor loads its entries from the paired XAML markup.
 */
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Resource;

public partial class Fonts : Xamarin.Forms.ResourceDictionary
{
    public Fonts()
    {
        InitializeComponent();
    }
}
