using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Views
{
    /// <summary>
    /// Item view for a wildlife category (Name and Credentials) in the WildLife page's Repeater.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CredentialCell : ContentView
    {
        public CredentialCell()
        {
            InitializeComponent();
        }
    }
}
