using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Views
{
    /// <summary>
    /// A section heading row inside a TableView; it cannot be tapped.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TableHeaderCell : ViewCell
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TableHeaderCell), default(string));

        public TableHeaderCell()
        {
            // The label binds to this cell's own Text.
            BindingContext = this;
            InitializeComponent();
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
