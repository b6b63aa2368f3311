/*
 * Resource dictionary whose entries come from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Resource
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Templates : ResourceDictionary
    {
        public Templates()
        {
            // Loads those entries; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
