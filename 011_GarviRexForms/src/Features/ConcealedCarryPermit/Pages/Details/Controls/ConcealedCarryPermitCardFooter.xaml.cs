/*
 * Card footer whose colours follow the bound permit type. Setting PermitType runs a static change
 * callback that picks the text colour and the background colour. Date is a plain bindable string
 * with no callback. TextColor starts as white and keeps that value until the callback sees a
 * non-empty permit type.
 */
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.ConcealedCarryPermit.Pages.Details.Controls
{
    public partial class ConcealedCarryPermitCardFooter : StackLayout
    {
        public ConcealedCarryPermitCardFooter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// BindableProperty calls propertyChanged only when the value actually changes, so setting
        /// the same type again does not rerun the colour logic.
        /// </summary>
        public static readonly BindableProperty PermitTypeProperty = BindableProperty.Create(
            nameof(PermitType),
            typeof(string),
            typeof(ConcealedCarryPermitCardFooter),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldvalue, newValue) => HandlePermitTypeTextChanged(bindable, oldvalue, newValue));
        public string PermitType
        {
            get => (string)GetValue(PermitTypeProperty);
            set => SetValue(PermitTypeProperty, value);
        }

        public static readonly BindableProperty DateProperty = BindableProperty.Create(
            nameof(Date),
            typeof(string),
            typeof(ConcealedCarryPermitCardFooter),
            null,
            BindingMode.OneWay);
        public string Date
        {
            get => (string)GetValue(DateProperty);
            set => SetValue(DateProperty, value);
        }

        /// <summary>
        /// This default holds until HandlePermitTypeTextChanged overwrites it, and the bound label
        /// colour follows this property.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
            nameof(TextColor),
            typeof(Color),
            typeof(ConcealedCarryPermitCardFooter),
            Colors.White,
            BindingMode.OneWay);
        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        /// <summary>
        /// Null or empty input returns early without touching the colours, so the footer keeps
        /// whatever colours the previous type set.
        /// </summary>
        private static void HandlePermitTypeTextChanged(BindableObject bindable, object oldvalue, object newValue)
        {
            if (!(bindable is ConcealedCarryPermitCardFooter resultControl))
            {
                return;
            }

            if (newValue is null)
            {
                return;
            }

            string status = newValue.ToString();

            if (string.IsNullOrEmpty(status))
            {
                return;
            }

            // Only "Lifetime" keeps white text. Every other non-empty type switches the text to
            // blue, giving contrast on the lighter backgrounds.
            resultControl.TextColor = status == "Lifetime"
                ? Colors.White
                : Colors.ConcealedCarryPermitBlue;

            // "Lifetime" maps to orange and "Temporary" to yellow. Any other non-empty text, for
            // example "Standard", falls through to light blue.
            resultControl.BackgroundColor = status switch
            {
                "Lifetime" => Colors.ConcealedCarryPermitOrange,
                "Temporary" => Colors.ConcealedCarryPermitYellow,
                _ => Colors.ConcealedCarryPermitLightBlue,
            };
        }
    }
}
