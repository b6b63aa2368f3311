/*
 * Full-page content view with a single bindable Text property, default null; its layout comes from
 * the compiled XAML that InitializeComponent loads.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FullPageLoadingView : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FullPageLoadingView), default(string));

        public FullPageLoadingView()
        {
            InitializeComponent();
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
