/*
 * Draws a bound license view: the injected view model becomes the binding context, the license
 * image is scaled to its container for portrait credentials, and each canvas paint renders the
 * AAMVA string as a PDF417 barcode. The barcode takes the page's inner width, and its rendered
 * height is fed back as the canvas height.
 */
using System;
using GarviRex.Common.Rendering.PDF417;
using GarviRex.Common.Unified.Features.Rendering;
using GarviRex.Forms.Features.License.Pages.Details;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.License.Pages.Details
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LicenseDetailsPage : BaseContentPage
    {
        private RenderPdf417Code _barcodeRender;
        private readonly LicenseDetailsPageViewModel _viewModel;

        public LicenseDetailsPage(LicenseDetailsPageViewModel viewModel)
        {
            InitializeComponent();
            viewModel.Navigation = Navigation;
            BindingContext = _viewModel = viewModel;
        }

        public override bool LicenseRequired => true;

        private void HandleLicenseImageContainerSizeChanged(object sender, EventArgs e)
        {
            // Zero sizes before layout are skipped; otherwise scale is container height over image
            // width, e.g. 300/200 gives 1.5.
            if (_viewModel.Model?.DornetoCredential?.Orientation == Orientation.Portrait &&
                LicenseImageContainer.Height > 0 &&
                LicenseImage.Width > 0)
                LicenseImage.Scale = LicenseImageContainer.Height / LicenseImage.Width;
        }

        private void HandlePaintBarcode(object sender, SKPaintSurfaceEventArgs e)
        {
            // Page width minus LicenseLayout's horizontal padding and margins, e.g. 400 -
            // (10+10+5+5) = 370.
            int width = (int)(Width - (LicenseLayout.Padding.Left + LicenseLayout.Padding.Right + LicenseLayout.Margin.Left + LicenseLayout.Margin.Right));
            LicenseBarcodeCanvas.WidthRequest = width;
            var canvas = e.Surface?.Canvas;
            _barcodeRender = new RenderPdf417Code
            {
                TargetWidth = width,
                Pdf417Contents = _viewModel.Model?.AAMVACode ?? string.Empty
            };
            // Surface pixels over view units, e.g. 600/200 = 3, so drawing uses view units.
            var scale = e.Info.Height / LicenseBarcodeCanvas.Height;
            canvas.Scale((float) scale);
            _barcodeRender.OnPainting(canvas);
            // Setting the height request can cause another layout and paint.
            LicenseBarcodeCanvas.HeightRequest = _barcodeRender.FinalHeight;
        }
    }
}
