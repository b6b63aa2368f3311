/*
 * A small framed button-like control that exposes Text and Image as bindable properties, so its
 * XAML content can display whatever caption and icon a page assigns.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Buttons
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HotlineButtonSmall : Frame
    {

        /// <summary>
        /// Defaults to null, and bindings that target Text flow one way, from source to control.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(HotlineButtonSmall), default(string), BindingMode.OneWay);

        public static readonly BindableProperty ImageProperty = BindableProperty.Create(nameof(Image), typeof(ImageSource), typeof(HotlineButtonSmall), default(ImageSource), BindingMode.OneWay);

        public HotlineButtonSmall()
        {
            InitializeComponent();

            // Makes the control its own binding context, so bindings inside its XAML resolve
            // against Text and Image.
            this.BindingContext = this;
        }

        public string Text
        {
            set { SetValue(TextProperty, value); }
            get { return (string)GetValue(TextProperty); }
        }

        public ImageSource Image
        {
            set { SetValue(ImageProperty, value); }
            get { return (ImageSource)GetValue(ImageProperty); }
        }
    }
}
