/*
 * Frame subclass that adds two bindable properties, Text (default null) and TextColor, on top of
 * the Frame's own BackgroundColor; no selection state is kept here, so each chip's look is
 * whatever the page last set.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Views
{
    /// <summary>
    /// A rounded filter chip; the page sets TextColor and BackgroundColor to show which one is
    /// selected.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterFrame : Frame
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FilterFrame), default(string));

        /// <summary>
        /// Black stays the color until the page sets another one.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(FilterFrame), Color.Black);

        public FilterFrame()
        {
            InitializeComponent();
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }
    }
}
