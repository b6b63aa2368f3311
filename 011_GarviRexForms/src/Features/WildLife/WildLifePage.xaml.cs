/*
 * Code-behind for a XAML page that derives from BaseContentPage and implements
 * IUriNavigatablePage; its constructor only loads the markup.
 */
using GarviRex.Common.Models.Development;
using GarviRex.Forms.AppLinks;
using GarviRex.Forms.Controls.Templates;
using GarviRex.Forms.Controls.Views;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.WildLife
{
    public partial class WildLifePage : BaseContentPage, IUriNavigatablePage
    {
        public WildLifePage()
        {
            // InitializeComponent builds the controls declared in the paired XAML file, so named
            // elements stay null until it has run.
            InitializeComponent();
        }
    }
}
