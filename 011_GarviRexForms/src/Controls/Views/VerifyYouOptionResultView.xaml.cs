/*
 * Code-behind for a XAML result row whose markup reads four bindable values that callers set or
 * bind. The constructor only loads the compiled markup, and each property reads and writes its
 * value through its BindableProperty.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Views
{
    /// <summary>
    /// One result row of a verification popup: a status icon and text on a coloured row.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VerifyYouOptionResultView : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(VerifyYouOptionResultView), default(string));

        /// <summary>
        /// Null by default, so no status icon appears until one is given.
        /// </summary>
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(ImageSource), typeof(VerifyYouOptionResultView), default(ImageSource));

        /// <summary>
        /// Transparent by default, so a row with no colour set shows whatever lies behind it.
        /// </summary>
        public static readonly BindableProperty RowColorProperty = BindableProperty.Create(nameof(RowColor), typeof(Color), typeof(VerifyYouOptionResultView), Color.Transparent);

        /// <summary>
        /// Text defaults to the Charcoal value from Colors rather than the platform's default text
        /// colour.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(VerifyYouOptionResultView), Colors.Charcoal);

        public VerifyYouOptionResultView()
        {
            InitializeComponent();
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public ImageSource Icon
        {
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public Color RowColor
        {
            get => (Color)GetValue(RowColorProperty);
            set => SetValue(RowColorProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }
    }
}
