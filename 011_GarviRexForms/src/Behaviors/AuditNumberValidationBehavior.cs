using System.Text.RegularExpressions;
using GarviRex.Forms.Controls.Views;
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Behaviors
{
    /// <summary>
    /// Attached property that, when true, limits an Entry to digits, at most four of them (the
    /// audit number), and colours the text by whether exactly four are present. The handler casts
    /// the sender to TextEntry, so set it only on TextEntry views.
    /// </summary>
    public static class AuditNumberValidationBehavior
    {
        public static readonly BindableProperty AttachBehaviorProperty =
            BindableProperty.CreateAttached("AttachBehavior",
                typeof(bool),
                typeof(AuditNumberValidationBehavior),
                false,
                propertyChanged: OnAttachBehaviorChanged);

        public static bool GetAttachBehavior(BindableObject view)
        {
            return (bool)view.GetValue(AttachBehaviorProperty);
        }

        public static void SetAttachBehavior(BindableObject view, bool value)
        {
            view.SetValue(AttachBehaviorProperty, value);
        }

        private static void OnAttachBehaviorChanged(BindableObject view, object oldValue, object newValue)
        {
            var entry = view as Entry;

            if (entry == null)
                return;

            if ((bool)newValue)
            {
                entry.TextChanged += OnEntryTextChanged;
            }
            else
            {
                // Setting false removes the handler, so the entry goes back to plain input.
                entry.TextChanged -= OnEntryTextChanged;
            }
        }

        private static void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            if (args.NewTextValue != null)
            {
                var entry = (TextEntry)sender;
                var validationRegex = "^[0-9]*$";

                if (args.NewTextValue != string.Empty)
                {
                    // Any non-digit, more than four characters or a dot rejects the edit and
                    // restores the previous text.
                    if (!Regex.IsMatch(args.NewTextValue, validationRegex, RegexOptions.IgnoreCase, System.TimeSpan.FromMilliseconds(250)) || entry.Text.Length > 4 || entry.Text.Contains("."))
                    {
                        // The handler is unsubscribed while the old text is put back, so the reset
                        // does not re-enter this method; it is then subscribed again.
                        entry.TextChanged -= OnEntryTextChanged;
                        entry.Text = args.OldTextValue;
                        entry.TextChanged += OnEntryTextChanged;
                    }
                }

                // Only exactly four characters shows charcoal. Empty or shorter text shows red.
                var isMatch = (entry.Text ?? string.Empty).Length.Equals(4);

                entry.TextColor = isMatch ? Colors.Charcoal : Colors.Red;

            }
        }

        /// <summary>
        /// Checks only that the length is four, not that the characters are digits. auditNumber
        /// must not be null.
        /// </summary>
        public static bool ValidateBehavior(string auditNumber)
        {
            if (auditNumber.Length.Equals(4))
            {
                return true;
            }

            return false;
        }
    }
}
