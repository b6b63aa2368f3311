/*
 * A Xamarin.Forms table cell that pushes its bindable LabelText and LabelTextColor values into the
 * XAML label lblCellText through property-changed callbacks. SelectedBackgroundColor and
 * IsTextOnlyDisplay are only stored, with no callback. When the cell appears, the label takes the
 * cell's AutomationId unless it already has one.
 */
namespace GarviRex.Forms.Controls.Views
{
	public partial class TableViewCell : Xamarin.Forms.ViewCell
	{
		public TableViewCell()
		{
			// Setting the context before InitializeComponent means bindings created while the XAML
			// loads resolve against this cell's own properties from the start.
			BindingContext = this;
			InitializeComponent();
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This copies the id only when the label has none, so an id set in XAML is kept. If
            // the cell's own AutomationId is empty, the check simply repeats on the next
            // appearance.
            if (string.IsNullOrEmpty(lblCellText.AutomationId))
                lblCellText.AutomationId = AutomationId;
        }

        #region Bindable Properties

        /// <summary>
        /// Xamarin.Forms skips the callback while the value still equals the null default, so the
        /// label keeps its XAML text until LabelText is set.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty LabelTextProperty = Xamarin.Forms.BindableProperty.Create("LabelText", typeof(string), typeof(TableViewCell), default(string), Xamarin.Forms.BindingMode.TwoWay, propertyChanged: OnLabelTextPropertyChanged);

        /// <summary>
        /// The label keeps its XAML color until LabelTextColor changes away from Accent, because
        /// only a change fires the callback.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty LabelTextColorProperty = Xamarin.Forms.BindableProperty.Create("LabelTextColor", typeof(Xamarin.Forms.Color), typeof(TableViewCell), Xamarin.Forms.Color.Accent, Xamarin.Forms.BindingMode.TwoWay, propertyChanged: OnLabelTextColorPropertyChanged);

        /// <summary>
        /// There is no callback here, so this property has an effect only where something binds to
        /// it.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty SelectedBackgroundColorProperty = Xamarin.Forms.BindableProperty.Create("SelectedBackgroundColor", typeof(Xamarin.Forms.Color), typeof(TableViewCell), Xamarin.Forms.Color.Default, Xamarin.Forms.BindingMode.TwoWay);

        public static readonly Xamarin.Forms.BindableProperty IsTextOnlyDisplayProperty = Xamarin.Forms.BindableProperty.Create("IsTextOnlyDisplay", typeof(bool), typeof(TableViewCell), false, Xamarin.Forms.BindingMode.TwoWay);

        #endregion

        #region Public Properties

        public Xamarin.Forms.Color SelectedBackgroundColor
        {
            get => (Xamarin.Forms.Color)GetValue(SelectedBackgroundColorProperty);
            set => SetValue(SelectedBackgroundColorProperty, value);
        }

        public string LabelText
        {
            get => (string)GetValue(LabelTextProperty);
            set => SetValue(LabelTextProperty, value);
        }

        public Xamarin.Forms.Color LabelTextColor
        {
            get => (Xamarin.Forms.Color)GetValue(LabelTextColorProperty);
            set => SetValue(LabelTextColorProperty, value);
        }

        public bool IsTextOnlyDisplay
        {
            get => (bool)GetValue(IsTextOnlyDisplayProperty);
            set => SetValue(IsTextOnlyDisplayProperty, value);
        }

        #endregion
        #region Property Changed

        /// <summary>
        /// This only forwards to the worker method below, which does the update.
        /// </summary>
        static void OnLabelTextPropertyChanged(Xamarin.Forms.BindableObject bindable, object oldValue, object newValue)
        {
            LabelTextPropertyChanged(bindable, oldValue, newValue);
        }

        static void OnLabelTextColorPropertyChanged(Xamarin.Forms.BindableObject bindable, object oldValue, object newValue)
        {
            LabelTextColorPropertyChanged(bindable, oldValue, newValue);
        }

        static void LabelTextPropertyChanged(Xamarin.Forms.BindableObject bindable, object oldValue, object newValue)
        {
            var customControl = (TableViewCell)bindable;
            // The null-conditional call turns a cleared LabelText into null label text instead of
            // throwing.
            customControl.lblCellText.Text = newValue?.ToString();
        }

        static void LabelTextColorPropertyChanged(Xamarin.Forms.BindableObject bindable, object oldValue, object newValue)
        {
            var customControl = (TableViewCell)bindable;
            // The unboxing cast cannot fail, because the property is registered as Color.
            customControl.lblCellText.TextColor = (Xamarin.Forms.Color)newValue;
        }

        #endregion
    }
}
