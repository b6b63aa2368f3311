/*
 * Xamarin.Forms Entry that loads its XAML, applies a regular font, and exposes ValidEntry, a
 * bindable bool that defaults to false and binds two-way unless a binding says otherwise.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Views
{
    public partial class TextEntry : Entry
    {
        #region Constructor
        public TextEntry()
        {
            InitializeComponent();
            // Set after InitializeComponent, so this font replaces any FontFamily the XAML
            // assigns.
            FontFamily = FontHelper.SanFransiscoProRegular;
        }
        #endregion

        public static readonly BindableProperty ValidEntryProperty = BindableProperty.Create(nameof(ValidEntry),
            typeof(bool),
            typeof(TextEntry),
            default(bool),
            BindingMode.TwoWay
        );
        public bool ValidEntry
        {
            get => (bool)GetValue(ValidEntryProperty);
            set => SetValue(ValidEntryProperty, value);
        }
    }
}
