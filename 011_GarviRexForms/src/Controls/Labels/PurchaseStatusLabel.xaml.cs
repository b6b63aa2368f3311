/*
 * BoldLabel that loads its XAML after the base constructor has run, so values in the XAML override
 * whatever the base sets.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PurchaseStatusLabel : BoldLabel
    {
        public PurchaseStatusLabel()
        {
            InitializeComponent();
        }
    }
}
