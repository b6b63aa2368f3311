/*
 * Xamarin.Forms resource dictionary whose entries come from its paired XAML.
 */
using System.Diagnostics.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Resource
{
    public partial class Styles : ResourceDictionary
    {
        public Styles()
        {
            // Loads the XAML-declared resources; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
