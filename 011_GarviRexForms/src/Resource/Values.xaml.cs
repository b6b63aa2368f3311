/*
 * Defines a resource dictionary whose entries are loaded from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Resource
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Values : ResourceDictionary
    {
        public Values()
        {
            // Adds the XAML-declared entries; skipping this leaves the dictionary empty.
            InitializeComponent();
        }

    }
}
