/*
 * A code-only Label subclass with no InitializeComponent call; its constructor assigns the heavy
 * font family.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class HeavyLabel : Label
    {
        public HeavyLabel()
        {
            FontFamily = Resource.Helpers.FontHelper.SanFransiscoProHeavy;
        }
    }
}
