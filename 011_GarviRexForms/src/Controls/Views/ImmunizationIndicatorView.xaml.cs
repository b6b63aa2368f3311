/*
 * Shows a string in a Frame: the bindable Text property copies each new string value into the XAML
 * label lblCount, which InitializeComponent creates.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Views
{
    public partial class ImmunizationIndicatorView : Frame
    {
        /// <summary>
        /// Text defaults to null, and each change runs OnTextPropertyChanged.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ImmunizationIndicatorView),
                default(string),  propertyChanged: OnTextPropertyChanged);

        public ImmunizationIndicatorView()
        {
            InitializeComponent();
        }

        public string Text
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        static void OnTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A null value returns here, so the label keeps its previous text.
            if (!(newValue is string text))
                return;

            ((ImmunizationIndicatorView) bindable).lblCount.Text = text;
        }
    }
}
