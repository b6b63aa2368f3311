/*
 * Card view exposing three bindable strings, Title, Text and Identifier, each defaulting to null
 * and one-way by default; the class adds no logic beyond loading its XAML in InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Redesign.Views
{
    /// <summary>
    /// A card with a small upper-case Title over one Text value. Identifier names the data
    /// element the card shows.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TextCardView : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(TextCardView), default(string));

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TextCardView), default(string));

        /// <summary>
        /// Identifier is only stored; nothing in this class reads it.
        /// </summary>
        public static readonly BindableProperty IdentifierProperty = BindableProperty.Create(nameof(Identifier), typeof(string), typeof(TextCardView), default(string));

        public TextCardView()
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
    }
}
