/*
 * Xamarin.Forms resource dictionary that loads its markup-defined entries when constructed.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Resource
{
    public partial class Icons : ResourceDictionary
    {
        public Icons()
        {
            InitializeComponent();
        }
    }
}
