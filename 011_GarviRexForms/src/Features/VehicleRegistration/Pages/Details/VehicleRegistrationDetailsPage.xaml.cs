/*
 * Shows a vehicle registration's details through a view model bound to the page, and draws its
 * PDF417 barcode on a Skia canvas that spans the page width less 32 units. After each paint, the
 * canvas height is set to the barcode's rendered height. Details load when the page appears,
 * unless the view model already has them.
 */
using GarviRex.Common.Rendering.PDF417;
using GarviRex.Forms.Helpers;
using Xamarin.Forms.Xaml;
using GarviRex.Forms.Features.VehicleRegistration.Services;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Details
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleRegistrationDetailsPage : BaseContentPage
    {
        private readonly VehicleRegistrationDetailsPageViewModel viewModel;
        RenderPdf417Code barcodeRender;

        public VehicleRegistrationDetailsPage(VehicleRegistrationDetailsPageViewModel viewModel)
        {
            this.viewModel = viewModel;
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;

            InitializeComponent();
        }

        private void OnPainting(object sender, SKPaintSurfaceEventArgs e)
        {
            SKCanvas canvas = e.Surface?.Canvas;
            barcodeRender = new RenderPdf417Code
            {
                TargetWidth = (int)Width - 32,
                Pdf417Contents = viewModel.VehicleRegistration?.Barcode ?? string.Empty
            };
            
            // Device pixels per layout unit, e.g. 300 pixels over a 100-unit view gives 3, so the
            // renderer can draw in layout units.
            var scale = (double) e.Info.Height / barcodeCanvas.Height;
            
            canvas.Scale((float) scale);

            barcodeRender.OnPainting(canvas);

            // Falls back to 1 when the rendered height is zero or negative, so the canvas keeps a
            // nonzero height.
            barcodeCanvas.HeightRequest = barcodeRender.FinalHeight <= 0 ? 1 : barcodeRender.FinalHeight;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Skips the load when details are already present, e.g. on returning to this page.
            if(!viewModel.HasDetails)
            {
                viewModel.ExecuteLoadDetailsBackground();
            }
        }
    }
}
