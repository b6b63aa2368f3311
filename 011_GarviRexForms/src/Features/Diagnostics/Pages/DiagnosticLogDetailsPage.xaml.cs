/*
 * Xamarin.Forms page showing diagnostic log details; its XAML is compiled at build time and its
 * view model goes to BasePage.
 */
using GarviRex.Forms.Features.Diagnostics.Pages;
using GarviRex.Forms.Features.Shared;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Diagnostics.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagnosticLogDetailsPage : BasePage
    {
        public DiagnosticLogDetailsPage(DiagnosticLogDetailsPageViewModel vm) : base(vm)
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
