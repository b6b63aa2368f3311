/*
 * Wraps an inner entry with a label, hint and warning styling, and exposes bindable properties
 * that a page sets or binds. Several of these properties push their new value straight onto named
 * child elements (hintLabel, entryFrame, labelLayout, entry) from their change callbacks. Each
 * TextChanged of the inner entry runs ApplyInputRules, which filters the characters and applies
 * the mask, and writes the text back only when the result differs. Losing focus runs
 * UnfocusedCommand. The AutomationId set on the view is copied onto the inner entry while the
 * entry has none of its own.
 */
using System.Linq;
using System.Text;
using System.Windows.Input;
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Entries
{
    /// <summary>
    /// An entry with a label above it. InputType picks the keyboard and the characters kept; a
    /// Mask such as "XX/XX/XXXX" puts the literal characters in as the user types, one input
    /// character per X. UnfocusedCommand runs when the entry loses focus.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabeledEntry : ContentView
    {
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(LabeledEntry), default(string));

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(LabeledEntry), default(string), BindingMode.TwoWay);

        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(LabeledEntry), default(string));

        /// <summary>
        /// The hint label is visible only while Hint holds non-empty text, so null or an empty
        /// string hides it.
        /// </summary>
        public static readonly BindableProperty HintProperty = BindableProperty.Create(nameof(Hint), typeof(string), typeof(LabeledEntry), default(string),
            propertyChanged: (bindable, oldValue, newValue) => ((LabeledEntry)bindable).hintLabel.IsVisible = !string.IsNullOrEmpty((string)newValue));

        public static readonly BindableProperty WarningProperty = BindableProperty.Create(nameof(Warning), typeof(string), typeof(LabeledEntry), default(string));

        /// <summary>
        /// The frame border is red while HasWarning is true and goes back to the gray border color
        /// when it turns false.
        /// </summary>
        public static readonly BindableProperty HasWarningProperty = BindableProperty.Create(nameof(HasWarning), typeof(bool), typeof(LabeledEntry), false,
            propertyChanged: (bindable, oldValue, newValue) => ((LabeledEntry)bindable).entryFrame.BorderColor = (bool)newValue ? Colors.Redesign.Red : Colors.Redesign.GrayBorder);

        public static readonly BindableProperty IsRequiredProperty = BindableProperty.Create(nameof(IsRequired), typeof(bool), typeof(LabeledEntry), false);

        public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(LabeledEntry), false);

        public static readonly BindableProperty IsLabelOffsetProperty = BindableProperty.Create(nameof(IsLabelOffset), typeof(bool), typeof(LabeledEntry), true,
            propertyChanged: (bindable, oldValue, newValue) => ((LabeledEntry)bindable).labelLayout.Margin = (bool)newValue ? new Thickness(8, 0, 0, 0) : new Thickness(0));

        public static readonly BindableProperty MaskProperty = BindableProperty.Create(nameof(Mask), typeof(string), typeof(LabeledEntry), default(string));

        /// <summary>
        /// Only Numeric switches to the numeric keyboard. AlphaNumeric and Any both use the default
        /// keyboard and differ only in the characters ApplyInputRules keeps.
        /// </summary>
        public static readonly BindableProperty InputTypeProperty = BindableProperty.Create(nameof(InputType), typeof(InputType), typeof(LabeledEntry), InputType.Any,
            propertyChanged: (bindable, oldValue, newValue) => ((LabeledEntry)bindable).entry.Keyboard = (InputType)newValue == InputType.Numeric ? Keyboard.Numeric : Keyboard.Default);

        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(LabeledEntry), int.MaxValue);

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(LabeledEntry), Color.Default);

        public static readonly BindableProperty TextTransformProperty = BindableProperty.Create(nameof(TextTransform), typeof(TextTransform), typeof(LabeledEntry), TextTransform.Default);

        public static readonly BindableProperty UnfocusedCommandProperty = BindableProperty.Create(nameof(UnfocusedCommand), typeof(ICommand), typeof(LabeledEntry), default(ICommand));

        public LabeledEntry()
        {
            InitializeComponent();
            // This matches the default IsLabelOffset of true. A change callback runs only when the
            // value changes, never for the default, so the margin has to be set here.
            labelLayout.Margin = new Thickness(8, 0, 0, 0);
            // Every text change, whether from typing or from ApplyInputRules writing back, goes
            // through the input rules.
            entry.TextChanged += (sender, e) => ApplyInputRules(e.NewTextValue);
            entry.Unfocused += (sender, e) =>
            {
                // The command gets a null parameter. A null command, or one that cannot execute,
                // is skipped.
                if (UnfocusedCommand?.CanExecute(null) == true)
                {
                    UnfocusedCommand.Execute(null);
                }
            };
        }

        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }

        public string Hint { get => (string)GetValue(HintProperty); set => SetValue(HintProperty, value); }

        public string Warning { get => (string)GetValue(WarningProperty); set => SetValue(WarningProperty, value); }

        public bool HasWarning { get => (bool)GetValue(HasWarningProperty); set => SetValue(HasWarningProperty, value); }

        public bool IsRequired { get => (bool)GetValue(IsRequiredProperty); set => SetValue(IsRequiredProperty, value); }

        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }

        public bool IsLabelOffset { get => (bool)GetValue(IsLabelOffsetProperty); set => SetValue(IsLabelOffsetProperty, value); }

        public string Mask { get => (string)GetValue(MaskProperty); set => SetValue(MaskProperty, value); }

        public InputType InputType { get => (InputType)GetValue(InputTypeProperty); set => SetValue(InputTypeProperty, value); }

        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }

        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }

        public TextTransform TextTransform { get => (TextTransform)GetValue(TextTransformProperty); set => SetValue(TextTransformProperty, value); }

        public ICommand UnfocusedCommand { get => (ICommand)GetValue(UnfocusedCommandProperty); set => SetValue(UnfocusedCommandProperty, value); }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // The id goes on the entry too, so the field itself can be found by it.
            if (propertyName == AutomationIdProperty.PropertyName && entry.AutomationId == null)
            {
                entry.AutomationId = AutomationId;
            }
        }

        /// <summary>
        /// Drops characters the InputType does not allow and lays the rest into the Mask.
        /// Setting the text raises TextChanged again, which then finds nothing to change.
        /// </summary>
        private void ApplyInputRules(string text)
        {
            // Empty or cleared text needs no filtering or mask, so it is left alone.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            // The mask's own characters (all but X) are dropped first and put back by ApplyMask.
            var mask = Mask;
            // Example: the mask "XX/XX/XXXX" leaves "//" as the literals, so any '/' the user
            // types is removed here.
            var literals = string.IsNullOrEmpty(mask) ? string.Empty : mask.Replace("X", string.Empty);
            // Numeric keeps only digits, AlphaNumeric keeps only letters and digits, and any other
            // InputType keeps every character. Mask literals are removed under every type.
            // Example: Numeric with the text "12a/3" keeps 1, 2 and 3.
            var allowed = text.Where(c => literals.IndexOf(c) < 0 && InputType switch
            {
                InputType.Numeric => char.IsDigit(c),
                InputType.AlphaNumeric => char.IsLetterOrDigit(c),
                _ => true
            });

            // Example: the mask "XX/XX/XXXX" with allowed "1203" gives "12/03". Without a mask,
            // the allowed characters are joined as they are.
            var result = string.IsNullOrEmpty(mask) ? new string(allowed.ToArray()) : ApplyMask(mask, allowed.ToArray());
            // Comparing with the original text ends the write-back loop. Writing "12/03" raises
            // TextChanged again, but that pass strips the slash, gets "1203", masks it back to
            // "12/03" and writes nothing.
            if (result != text)
            {
                entry.Text = result;
            }
        }

        /// <summary>
        /// Walks the mask: each X takes the next input character, and any other mask character is
        /// copied as is. It stops as soon as the input runs out, so a trailing literal appears only
        /// once a following character is typed: "12" stays "12", while "123" becomes "12/3". Input
        /// longer than the X slots is cut off at the end of the mask.
        /// </summary>
        private static string ApplyMask(string mask, char[] input)
        {
            var builder = new StringBuilder();
            var next = 0;
            foreach (var slot in mask)
            {
                if (next == input.Length)
                {
                    break;
                }

                builder.Append(slot == 'X' ? input[next++] : slot);
            }

            return builder.ToString();
        }
    }
}
