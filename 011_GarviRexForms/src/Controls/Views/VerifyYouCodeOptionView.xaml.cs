/*
 * Tap-driven option control that shows a title and a value and flips a checked flag on each tap,
 * unless toggling is turned off. All four bindable properties default to two-way binding, so a tap
 * that changes IsChecked flows back to whatever source a parent page bound it to. The constructor
 * attaches the tap handler once, and the CLR properties only wrap GetValue and SetValue.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VerifyYouCodeOptionView : ContentView
    {
        /// <summary>
        /// Defaults to true, so a new view toggles on tap until a binding or setter sets this to
        /// false.
        /// </summary>
        public static readonly BindableProperty CanToggleProperty =
            BindableProperty.Create(
                propertyName: nameof(CanToggle),
                returnType: typeof(bool),
                declaringType: typeof(VerifyYouCodeOptionView),
                defaultValue: true,
                defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(
                propertyName: nameof(IsChecked),
                returnType: typeof(bool),
                declaringType: typeof(VerifyYouCodeOptionView),
                defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Title and value start as empty strings rather than null.
        /// </summary>
        public static readonly BindableProperty OptionTitleProperty =
            BindableProperty.Create(
                propertyName: nameof(OptionTitle),
                returnType: typeof(string),
                declaringType: typeof(VerifyYouCodeOptionView),
                defaultValue: string.Empty,
                defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty OptionValueProperty =
            BindableProperty.Create(
                propertyName: nameof(OptionValue),
                returnType: typeof(string),
                declaringType: typeof(VerifyYouCodeOptionView),
                defaultValue: string.Empty,
                defaultBindingMode: BindingMode.TwoWay);

        public VerifyYouCodeOptionView()
        {
            InitializeComponent();

            // Makes the view its own binding context, so bindings in the XAML resolve against
            // these properties instead of an inherited context.
            BindingContext = this;
            GestureRecognizers.Add(
                new TapGestureRecognizer
                {
                    Command = new Command(() =>
                    {
                        // When CanToggle is false the tap does nothing, and IsChecked changes only
                        // through its setter or binding.
                        if (CanToggle)
                        {
                            IsChecked = !IsChecked;
                        }
                    })
                });
        }

        public bool CanToggle
        {
            get => (bool)GetValue(CanToggleProperty);
            set => SetValue(CanToggleProperty, value);
        }

        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public string OptionTitle
        {
            get => (string)GetValue(OptionTitleProperty);
            set => SetValue(OptionTitleProperty, value);
        }

        public string OptionValue
        {
            get => (string)GetValue(OptionValueProperty);
            set => SetValue(OptionValueProperty, value);
        }
    }
}
