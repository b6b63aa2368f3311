/*
 * Binds a resolved view model to this grid, forwards the appearing and disappearing calls to it,
 * keeps the screen awake while the view is shown, and sizes a square barcode to the screen's pixel
 * width.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using GarviRex.Forms.Configuration;
using System.Threading.Tasks;
using ZXing.Common;

namespace GarviRex.Forms.Features.Mdl
{
    public partial class PresentMdlView
        : Grid, ILifecycleEvents
    {
        private readonly PresentMdlViewModel viewModel;

        public PresentMdlView()
        {
            viewModel = App.Resolve<PresentMdlViewModel>();
            viewModel.Navigation = Navigation;
            // Setting the binding context before InitializeComponent lets the XAML bindings attach
            // to the view model as they are created.
            BindingContext = viewModel;
            InitializeComponent();
        }

        public async Task OnAppearing()
        {
            viewModel.OnAppearing();

            DeviceDisplay.KeepScreenOn = true;

            int pxWidth = (int)Device.Info.PixelScreenSize.Width;
            // Only widths from 301 to 9999 pixels replace the barcode options; for example, 1080
            // gives a 1080×1080 barcode, while other widths keep the existing options.
            if (pxWidth > 300 && pxWidth < 10000)
            {
                viewModel.BarcodeOptions = new EncodingOptions
                {
                    PureBarcode = true,
                    Width = pxWidth,
                    Height = pxWidth,
                };
            }
        }

        public async Task OnDisappearing()
        {
            viewModel.OnDisappearing();

            // Undoes the keep-awake flag set in OnAppearing.
            DeviceDisplay.KeepScreenOn = false;
        }
    }
}
