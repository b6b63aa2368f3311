using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Buttons
{
    /// <summary>
    /// The full-width hotline action (Text, Call or Visit) shown when a hotline has only one way
    /// to reach it; the taller HotlineButtonSmall is used when it has several.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HotlineButtonLarge : Frame
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(HotlineButtonLarge), default(string), BindingMode.OneWay);

        public static readonly BindableProperty ImageProperty = BindableProperty.Create(nameof(Image), typeof(ImageSource), typeof(HotlineButtonLarge), default(ImageSource), BindingMode.OneWay);

        public HotlineButtonLarge()
        {
            InitializeComponent();

            // The inner Image and Label bind to this control's own Image and Text.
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
