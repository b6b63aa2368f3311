/*
 * A reusable row view that pairs a caption with a value, exposing both and a separator flag as
 * bindable properties so they can be set or bound from XAML. Only the value has a change callback,
 * which writes it into the lblData label and shows a placeholder for blank input.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LineItemRow : ContentView
    {
        /// <summary>
        /// Label and HideSeparator have no change callback, so this class only stores them.
        /// </summary>
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(LineItemRow), string.Empty);
        /// <summary>
        /// Xamarin.Forms runs HandleDataChanged only when the value actually changes, so the empty
        /// default never triggers it, and lblData is not set here until Data first differs from it.
        /// </summary>
        public static readonly BindableProperty DataProperty = BindableProperty.Create(nameof(Data), typeof(string), typeof(LineItemRow), string.Empty, propertyChanged: HandleDataChanged);
        public static readonly BindableProperty HideSeparatorProperty = BindableProperty.Create(nameof(HideSeparator), typeof(bool), typeof(LineItemRow), false);

        public LineItemRow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The callback is static, so the row is reached by casting bindable.
        /// </summary>
        private static void HandleDataChanged(BindableObject bindable, object oldvalue, object newValue)
        {
            // Null, empty and whitespace-only values all show "N/A". Non-empty values are
            // shown in lblData as given.
            if (string.IsNullOrWhiteSpace(newValue as string))
            {
                ((LineItemRow)bindable).lblData.Text = "N/A";
            }
            else
            {
                ((LineItemRow)bindable).lblData.Text = (string)newValue;
            }
        }

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public string Data
        {
            get => (string)GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        public bool HideSeparator
        {
            get => (bool)GetValue(HideSeparatorProperty);
            set => SetValue(HideSeparatorProperty, value);
        }
    }
}
