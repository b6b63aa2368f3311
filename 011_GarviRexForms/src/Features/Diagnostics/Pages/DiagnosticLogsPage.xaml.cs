/*
 * Code-behind for a Xamarin.Forms page that passes its view model to BasePage, then loads its XAML
 * layout.
 */
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Features.Diagnostics.Pages;
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Diagnostics.Pages
{
    public partial class DiagnosticLogsPage : BasePage
    {
        public DiagnosticLogsPage(DiagnosticLogsPageViewModel vm) : base(vm)
        {
            // Runs after the base constructor, so the view model is handed to BasePage before the
            // XAML elements exist.
            InitializeComponent();
        }
    }
}
