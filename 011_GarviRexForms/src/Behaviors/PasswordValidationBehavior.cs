/*
 * Attached bindable property. Set to true on an entry, it colours the text charcoal or red as the
 * trimmed text meets or misses passwordRegex; set to false, it removes the handler.
 * ValidateBehavior applies the same rule to a finished value. Both matches use a 250 ms timeout,
 * after which Regex throws RegexMatchTimeoutException.
 */
using System.Text.RegularExpressions;
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Behaviors
{
    public static class PasswordValidationBehavior
    {
        public static readonly BindableProperty AttachBehaviorProperty =
            BindableProperty.CreateAttached("AttachBehavior",
                typeof(bool),
                typeof(PasswordValidationBehavior),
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
                entry.TextChanged -= OnEntryTextChanged;
            }
        }

        /// <summary>
        /// Built only from lookaheads, so nothing is consumed. The text needs a lowercase letter,
        /// an uppercase letter, a digit and a character that is not a letter, digit or whitespace,
        /// and it must pass the length lookahead. Example: "Abcdef1!" matches, while "abcdef1!" has
        /// no uppercase letter and fails.
        /// </summary>
        private const string passwordRegex = @"^(?=.*[a-z])(?=.*[A-Z])(?=.*[0-9])(?=.*[^a-z0-9A-Z\s]+)(?=.{8,20})";
        
        /// <summary>
        /// Null text counts as empty and is shown red.
        /// </summary>
        private static void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            bool isMatch = Regex.IsMatch((args.NewTextValue ?? string.Empty).Trim(), passwordRegex, RegexOptions.None, System.TimeSpan.FromMilliseconds(250));

            ((Entry)sender).TextColor = isMatch ? Colors.Charcoal : Colors.Red;
        }

        public static bool ValidateBehavior(string password)
        {
            // Matched case-sensitively, like the live colouring, so both the lowercase and the
            // uppercase lookahead must be satisfied.
            bool isMatch = Regex.IsMatch(password.Trim(), passwordRegex, RegexOptions.None, System.TimeSpan.FromMilliseconds(250));

            if (isMatch)
                return true;

            return false;
        }
    }
}
