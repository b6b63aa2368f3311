/*
 * A status bar that is a StackLayout built from compiled XAML, whose label shows the bindable
 * LabelText value. The constructor loads the XAML and then sets the label's font, enlarging it on
 * tablets. Each later change to LabelText reaches the label through a static callback, which casts
 * the bindable object back to StatusBar and writes the new text.
 */
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Resource.Helpers;
using FontHelper = GarviRex.Forms.Resource.Helpers.FontHelper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusBar : StackLayout
    {
        public StatusBar()
        {
            // This must run first, because lblText is only assigned when the XAML loads; using it
            // earlier would throw a null reference.
            InitializeComponent();

            lblText.FontFamily = FontHelper.SanFransiscoProBold;
            if (DeviceHelper.IsTablet())
            {
                lblText.FontSize = 32;
            }

        }

        public string LabelText
        {
            get => (string)GetValue(LabelTextProperty);
            set => SetValue(LabelTextProperty, value);
        }

        /// <summary>
        /// The callback fires only when the value actually changes, so with the null default the
        /// label keeps its XAML text until LabelText is first set to a different value.
        /// </summary>
        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create
                                                                    (propertyName: nameof(LabelText),
                                                                    returnType: typeof(string),
                                                                    declaringType: typeof(StatusBar),
                                                                    defaultValue: null,
                                                                    defaultBindingMode: BindingMode.TwoWay,
                                                                    propertyChanged: OnLabelTextPropertyChanged);

        static void OnLabelTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            LabelTextPropertyChanged(bindable, oldValue, newValue);
        }

        static void LabelTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            StatusBar statusBar = (StatusBar)bindable;
            // A null value clears the label's text instead of throwing.
            statusBar.lblText.Text = newValue?.ToString();
        }

    }
}
