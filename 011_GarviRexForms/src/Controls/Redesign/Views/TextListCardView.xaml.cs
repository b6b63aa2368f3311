/*
 * Card view with a bindable Title string and an ItemsSource typed as the non-generic IEnumerable,
 * so any collection can be bound; both default to null and the class adds no logic of its own.
 */
using System.Collections;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Redesign.Views
{
    /// <summary>
    /// A card with a small upper-case Title over one line per item of ItemsSource, or "None".
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TextListCardView : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(TextListCardView), default(string));

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(TextListCardView), default(IEnumerable));

        public TextListCardView()
        {
            InitializeComponent();
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }
    }
}
