/*
 * Code-behind for a XAML view that shows one image; the compiled markup loads in the constructor,
 * and the image comes from the bindable ImageSource property.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Views
{
    /// <summary>
    /// The portrait row of a verification popup.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VerifyYouImageResultView : ContentView
    {
        /// <summary>
        /// Defaults to null, so the row shows no image until a source is set or bound.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(VerifyYouImageResultView), default(ImageSource));

        public VerifyYouImageResultView()
        {
            InitializeComponent();
        }

        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }
    }
}
