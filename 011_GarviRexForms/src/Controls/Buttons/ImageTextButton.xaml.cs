using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Buttons
{
    /// <summary>
    /// An icon with a caption under it. Taps are handled by the gesture recognizers the page adds
    /// to this control; Pressed and Released report the icon being held down.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageTextButton : ContentView
    {
        public static readonly BindableProperty ButtonTextProperty = BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(ImageTextButton), default(string));

        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(ImageTextButton), default(ImageSource));

        public ImageTextButton()
        {
            InitializeComponent();

            imageButton.Pressed += (sender, e) => Pressed?.Invoke(this, e);
            imageButton.Released += (sender, e) => Released?.Invoke(this, e);
            // The icon takes the touch itself, so a tap on it is passed on to this control's own
            // tap recognizers.
            imageButton.Clicked += (sender, e) =>
            {
                foreach (var tap in GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                {
                    tap.SendTapped(this);
                }
            };
        }

        public event EventHandler Pressed;

        public event EventHandler Released;

        public string ButtonText
        {
            get => (string)GetValue(ButtonTextProperty);
            set => SetValue(ButtonTextProperty, value);
        }

        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }
    }
}
