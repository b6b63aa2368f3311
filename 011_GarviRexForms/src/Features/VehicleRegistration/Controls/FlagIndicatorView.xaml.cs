/*
 * A bindable status bar. Status and Message are plain bindable strings for the XAML to display,
 * while IsValid sets the frame's background colour through a property-changed callback.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Colors = GarviRex.Forms.Resource.Helpers.Colors;

namespace GarviRex.Forms.Features.VehicleRegistration.Controls
{
    /// <summary>
    /// A registration's status and message on a bar that is green while the registration is valid
    /// and red otherwise.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FlagIndicatorView : Frame
    {
        public static readonly BindableProperty StatusProperty = BindableProperty.Create(
            nameof(Status), typeof(string), typeof(FlagIndicatorView), default(string));

        public static readonly BindableProperty MessageProperty = BindableProperty.Create(
            nameof(Message), typeof(string), typeof(FlagIndicatorView), default(string));

        /// <summary>
        /// The callback runs only when the value actually changes. Because the default is false,
        /// the background stays as the XAML set it until IsValid changes. For example, setting true
        /// gives green, and then setting false gives red.
        /// </summary>
        public static readonly BindableProperty IsValidProperty = BindableProperty.Create(
            nameof(IsValid), typeof(bool), typeof(FlagIndicatorView), false,
            propertyChanged: (bindable, oldValue, newValue) =>
                ((FlagIndicatorView)bindable).BackgroundColor = (bool)newValue ? Colors.Green : Colors.Red);

        public FlagIndicatorView()
        {
            InitializeComponent();
        }

        public string Status
        {
            get => (string)GetValue(StatusProperty);
            set => SetValue(StatusProperty, value);
        }

        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }

        /// <summary>
        /// Going through SetValue rather than a field is what triggers the colour callback.
        /// </summary>
        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }
    }
}
