/*
 * Code-behind for a compiled XAML page. It builds its layout, disposes the shareCodeQr element
 * whenever the page disappears, and runs its view model's refresh command whenever page resources
 * change.
 */
using System;
using GarviRex.Common.Localization.Interfaces;
using GarviRex.Common.Rendering.Interfaces;
using GarviRex.Common.Rendering.Styles;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Features.GoogleMapStatic;
using GarviRex.Forms.Features.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Common.Logging;
using Xamarin.CommunityToolkit.UI.Views;

namespace GarviRex.Forms.Features.Mdl.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MdlSharePage : BasePage
    {
        public MdlSharePage()
        {
            log.Info();
            InitializeComponent();
            Appearing += MdlSharePage_Appearing;
            Disappearing += MdlSharePage_Disappearing;
        }

        public override string IdentificationName => typeof(MdlSharePage).AssemblyQualifiedName;

        private void MdlSharePage_Disappearing(object sender, EventArgs e)
        {
            // This runs on every disappearance, not only when the page is discarded.
            shareCodeQr.Dispose();
        }

        private void MdlSharePage_Appearing(object sender, EventArgs e)
        {
        }

        protected override void Handle_ResourcesChanged(object sender, EventArgs e)
        {
            base.Handle_ResourcesChanged(sender, e);
            // The hard cast throws if BindingContext is another type, and a null BindingContext
            // makes the next line throw.
            var viewModel = (MdlSharePageViewModel)BindingContext;
            viewModel.RefreshCommand.Execute(null);
        }
    }
}
