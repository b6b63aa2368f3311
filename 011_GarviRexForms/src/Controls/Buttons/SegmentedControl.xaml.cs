/*
 * A two-option toggle whose single bool, IsOptionOneSelected, decides which option is drawn with
 * the selected colors and which with the unselected ones. Taps on either option and two-way
 * bindings both lead to HandleIsOptionOneSelectedChange, which recolors a label, a background and
 * a frame for each option. The six color properties are only read at that moment, so changing a
 * color later shows up only at the next selection change.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Buttons
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SegmentedControl : ContentView
    {
        #region Binding Properties

        /// <summary>
        /// Option texts are plain one-way strings with no change handler; the control's layout is
        /// what shows them.
        /// </summary>
        public static readonly BindableProperty OptionOneTextProperty =
            BindableProperty.Create(
                nameof(OptionOneText),
                typeof(string),
                typeof(SegmentedControl),
                null,
                BindingMode.OneWay);

        public static readonly BindableProperty OptionTwoTextProperty =
            BindableProperty.Create(
                nameof(OptionTwoText),
                typeof(string),
                typeof(SegmentedControl),
                null,
                BindingMode.OneWay);

        /// <summary>
        /// Two-way, so a tap writes the choice back to the bound source, and a source change
        /// recolors the control through the handler.
        /// </summary>
        public static readonly BindableProperty IsOptionOneSelectedProperty =
            BindableProperty.Create(
                nameof(IsOptionOneSelected),
                typeof(bool),
                typeof(SegmentedControl),
                null,
                BindingMode.TwoWay,
                propertyChanged: HandleIsOptionOneSelectedChange);

        /// <summary>
        /// The six color properties below have no change handler; their values are read only when
        /// the selection flips.
        /// </summary>
        public static readonly BindableProperty SelectedTextColorProperty =
            BindableProperty.Create(
                nameof(SelectedTextColor),
                typeof(Color),
                typeof(SegmentedControl),
                Resource.Helpers.Colors.Black,
                BindingMode.OneWay);

        public static readonly BindableProperty SelectedBackgroundColorProperty =
            BindableProperty.Create(
                nameof(SelectedBackgroundColor),
                typeof(Color),
                typeof(SegmentedControl),
                Resource.Helpers.Colors.White,
                BindingMode.OneWay);

        public static readonly BindableProperty SelectedBorderColorProperty =
            BindableProperty.Create(
                nameof(SelectedBorderColor),
                typeof(Color),
                typeof(SegmentedControl),
                Resource.Helpers.Colors.Redesign.GrayBorder,
                BindingMode.OneWay);

        public static readonly BindableProperty UnselectedTextColorProperty =
            BindableProperty.Create(
                nameof(UnselectedTextColor),
                typeof(Color),
                typeof(SegmentedControl),
                Resource.Helpers.Colors.Black,
                BindingMode.OneWay);

        public static readonly BindableProperty UnselectedBackgroundColorProperty =
            BindableProperty.Create(
                nameof(UnselectedBackgroundColor),
                typeof(Color),
                typeof(SegmentedControl),
                Resource.Helpers.Colors.Redesign.GrayModalBackground,
                BindingMode.OneWay);

        public static readonly BindableProperty UnselectedBorderColorProperty =
            BindableProperty.Create(
                nameof(UnselectedBorderColor),
                typeof(Color),
                typeof(SegmentedControl),
                Resource.Helpers.Colors.Redesign.GrayModalBackground,
                BindingMode.OneWay);

        #endregion

        #region Constructor

        /// <summary>
        /// The named elements that the handler recolors exist only after InitializeComponent has
        /// run.
        /// </summary>
        public SegmentedControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Serves both as the bindable property's change callback and as a direct call from the tap
        /// handlers, so it repeats the equality check itself instead of relying on the property
        /// system.
        /// </summary>
        private static void HandleIsOptionOneSelectedChange(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as SegmentedControl;
            if (control == null) return;
            // A null new value leaves the colors unchanged.
            if(newValue == null) return;

            bool selected;
            // Accepts anything whose text parses as a bool, case-insensitively, such as a boxed
            // true giving "True"; any other value is ignored.
            if (!bool.TryParse(newValue.ToString(), out selected)) return;

            // When the old value parses and equals the new one, nothing is repainted; an old value
            // that is null or not a bool always lets the repaint go ahead.
            if (oldValue != null)
            {
                bool wasSelected;
                var canConvert = bool.TryParse(oldValue.ToString(), out wasSelected);

                if (canConvert && (wasSelected == selected)) return;
            }

            // Example: a change from false to true gives option one SelectedTextColor,
            // SelectedBackgroundColor and SelectedBorderColor, and the next three lines give
            // option two the unselected set. The border color is set as the frame's
            // BackgroundColor.
            control.OptionOneLabel.TextColor = selected ? control.SelectedTextColor : control.UnselectedTextColor;
            control.OptionOneBackground.BackgroundColor = selected ? control.SelectedBackgroundColor : control.UnselectedBackgroundColor;
            control.OptionOneFrame.BackgroundColor = selected ? control.SelectedBorderColor : control.UnselectedBorderColor;

            // Option two always gets the opposite set of colors from option one, so exactly one
            // option looks selected after any repaint.
            control.OptionTwoLabel.TextColor = selected ? control.UnselectedTextColor : control.SelectedTextColor;
            control.OptionTwoBackground.BackgroundColor = selected ? control.UnselectedBackgroundColor : control.SelectedBackgroundColor;
            control.OptionTwoFrame.BackgroundColor = selected ? control.UnselectedBorderColor : control.SelectedBorderColor;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The getter unboxes the stored value as a bool.
        /// </summary>
        public bool IsOptionOneSelected
        {
            get => (bool)GetValue(IsOptionOneSelectedProperty);
            set => SetValue(IsOptionOneSelectedProperty, value);
        }

        public Color SelectedTextColor
        {
            get => (Color)GetValue(SelectedTextColorProperty);
            set => SetValue(SelectedTextColorProperty, value);
        }

        public Color SelectedBackgroundColor
        {
            get => (Color)GetValue(SelectedBackgroundColorProperty);
            set => SetValue(SelectedBackgroundColorProperty, value);
        }

        public Color SelectedBorderColor
        {
            get => (Color)GetValue(SelectedBorderColorProperty);
            set => SetValue(SelectedBorderColorProperty, value);
        }

        public Color UnselectedTextColor
        {
            get => (Color)GetValue(UnselectedTextColorProperty);
            set => SetValue(UnselectedTextColorProperty, value);
        }

        public Color UnselectedBackgroundColor
        {
            get => (Color)GetValue(UnselectedBackgroundColorProperty);
            set => SetValue(UnselectedBackgroundColorProperty, value);
        }

        public Color UnselectedBorderColor
        {
            get => (Color)GetValue(UnselectedBorderColorProperty);
            set => SetValue(UnselectedBorderColorProperty, value);
        }

        public string OptionOneText
        {
            get => (string)GetValue(OptionOneTextProperty);
            set => SetValue(OptionOneTextProperty, value);
        }

        public string OptionTwoText
        {
            get => (string)GetValue(OptionTwoTextProperty);
            set => SetValue(OptionTwoTextProperty, value);
        }

        #endregion

        #region Events

        /// <summary>
        /// Repaints right away by passing the current value as the old one, so a tap on an option
        /// that is already selected changes nothing. Assigning the property afterwards runs the
        /// change callback, and through a two-way binding it updates the source.
        /// </summary>
        private void HandleOptionOnePressed(object sender, EventArgs e)
        {
            HandleIsOptionOneSelectedChange(this, IsOptionOneSelected, true);
            IsOptionOneSelected = true;
        }

        /// <summary>
        /// The same sequence as for option one, but with false, which moves the selected colors to
        /// option two.
        /// </summary>
        private void HandleOptionTwoPressed(object sender, EventArgs e)
        {
            HandleIsOptionOneSelectedChange(this, IsOptionOneSelected, false);
            IsOptionOneSelected = false;
        }

        #endregion
    }
}
