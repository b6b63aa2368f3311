/*
 * A reusable row control that shows an icon, a title and a text. Each is a string bindable
 * property that defaults to an empty string. The row's XAML binds to these properties, which is
 * why the constructor makes the control its own binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HealthCardDetailRow
    {
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(HealthCardDetailRow), string.Empty);

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(HealthCardDetailRow), string.Empty);

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(HealthCardDetailRow), string.Empty);

        public HealthCardDetailRow()
        {
            InitializeComponent();
            // This replaces any context inherited from the parent, so bindings inside the row
            // resolve against Icon, Title and Text rather than the parent's context.
            BindingContext = this;
        }

        public string Icon
        {
            get => (string)GetValue(IconProperty);

            set => SetValue(IconProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);

            set => SetValue(TitleProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);

            set => SetValue(TextProperty, value);
        }
    }
}
