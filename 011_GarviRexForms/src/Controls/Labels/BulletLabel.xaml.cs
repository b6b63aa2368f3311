/*
 * Defines a StackLayout that exposes a bindable Text property and uses itself as its binding
 * context, so its XAML can bind to Text.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Labels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BulletLabel : StackLayout
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(BulletLabel));

        public BulletLabel()
        {
            InitializeComponent();

            // Bindings in the markup resolve against this control's own Text. Assigning another
            // BindingContext to this instance would break them.
            BindingContext = this;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
