/*
 * Builds the page's elements from the compiled XAML, then binds them to the view model the caller
 * passes in.
 */
using GarviRex.Common;
using GarviRex.Forms.AppLinks;
using GarviRex.Forms.Features.Dashboard;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.WildLife
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WildLifePage : BaseContentPage, IUriNavigatablePage
    {
        public WildLifePage(WildLifePageViewModel vm)
        {
            InitializeComponent();
            // Child elements created from the XAML inherit this context for their bindings.
            BindingContext = vm;
        }
    }
}
