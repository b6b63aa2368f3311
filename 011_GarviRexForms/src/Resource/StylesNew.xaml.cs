/*
 * Code-behind for a XAML-defined resource dictionary.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Resource
{
    public partial class StylesNew : ResourceDictionary
    {
        public StylesNew()
        {
            // Loads the XAML entries; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
