using Xamarin.Essentials;
using Xamarin.Forms;
using GarviRex.Forms.Resource.Helpers;

namespace GarviRex.Forms.Features.Navigation
{
    public partial class GradientHeaderNavigationPage : NavigationPage
    {
        #region -- Public Properties --

        /// <summary>
        /// Defaults to Colors.Blue, the same colour used as the solid header on iOS 12 and older,
        /// so that fallback matches the left side of the gradient.
        /// </summary>
        public static readonly BindableProperty LeftColorProperty =
            BindableProperty.Create(nameof(LeftColor), typeof(Color), typeof(GradientHeaderNavigationPage), Colors.Blue);

        public Color LeftColor {
            get { return (Color)GetValue(LeftColorProperty); }
            set { SetValue(LeftColorProperty, value); }
        }

        /// <summary>
        /// Defaults to Colors.DarkBlue for the right side of the header gradient.
        /// </summary>
        public static readonly BindableProperty RightColorProperty =
            BindableProperty.Create(nameof(RightColor), typeof(Color), typeof(GradientHeaderNavigationPage), Colors.DarkBlue);

        public Color RightColor {
            get { return (Color)GetValue(RightColorProperty); }
            set { SetValue(RightColorProperty, value); }
        }

        #endregion

        public GradientHeaderNavigationPage()
        {
            if (Device.RuntimePlatform == Device.iOS &&  DeviceInfo.Version.Major < 13) {
                BarBackgroundColor = Colors.Blue;
            }

            InitializeComponent();
        }

        public GradientHeaderNavigationPage(Page page) : base(page)
        {
            if (Device.RuntimePlatform == Device.iOS &&  DeviceInfo.Version.Major < 13) {
                // For iOS 12 and older we use a solid color because of a bug in Xamarin.Forms
                // where the background of toolbars is sometimes wrong (only on X and XS with notch)
                // There is a fix for it in which the title is changed first, but for now we don't
                // care about gradients in iOS 12 and older
                BarBackgroundColor = Colors.Blue;
            }

            // Loads the XAML settings: white bar text and iOS safe areas. The XAML sets no bar
            // background, so the iOS 12 colour above stays in place.
            InitializeComponent();
        }
    }
}
