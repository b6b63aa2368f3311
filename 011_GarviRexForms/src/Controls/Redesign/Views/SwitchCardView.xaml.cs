/*
 * Card view with bindable Title, Text and Identifier strings and an IsSelected flag; the class
 * holds only these properties, and their display comes from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Redesign.Views
{
    /// <summary>
    /// A TextCardView with a switch: IsSelected (two-way) follows the switch. Identifier names the
    /// data element the card shows.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwitchCardView : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(SwitchCardView), default(string));

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SwitchCardView), default(string));

        /// <summary>
        /// Identifier is stored here, but nothing in this class reads it.
        /// </summary>
        public static readonly BindableProperty IdentifierProperty = BindableProperty.Create(nameof(Identifier), typeof(string), typeof(SwitchCardView), default(string));

        /// <summary>
        /// TwoWay is the default binding mode, so a page that binds IsSelected without naming a
        /// mode still gets switch changes written back to its source. The default value is false.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(SwitchCardView), false, BindingMode.TwoWay);

        public SwitchCardView()
        {
            InitializeComponent();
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

        public string Identifier
        {
            get => (string)GetValue(IdentifierProperty);
            set => SetValue(IdentifierProperty, value);
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }
    }
}
