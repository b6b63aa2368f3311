/*
 * Turns on text-change colouring for an Entry through an attached bool; setting it true subscribes
 * the handler, false unsubscribes it, and the handler recolours on every edit. ValidateBehavior
 * holds the test itself, so callers can apply it without the handler.
 */
using System.Text.RegularExpressions;
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;

namespace GarviRex.Forms.Behaviors
{
    /// <summary>
    /// Attached property that colours an Entry charcoal when its trimmed text looks like an e-mail
    /// address (something@domain.tld) and red otherwise.
    /// </summary>
    public static class EmailValidationBehavior
    {
        public static readonly BindableProperty AttachBehaviorProperty =
            BindableProperty.CreateAttached("AttachBehavior",
                typeof(bool),
                typeof(EmailValidationBehavior),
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

            // Views that are not an Entry are ignored.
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

        private const string emailRegex = @"^[^@\s]+@[^@\s]+\.[^@\s]+$";

        /// <summary>
        /// Null text is tested as empty and so shows red.
        /// </summary>
        private static void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            ((Entry)sender).TextColor = ValidateBehavior(args.NewTextValue ?? string.Empty) ? Colors.Charcoal : Colors.Red;
        }

        /// <summary>
        /// Throws RegexMatchTimeoutException if matching takes over 250 ms; email must not be null.
        /// </summary>
        public static bool ValidateBehavior(string email)
        {
            return Regex.IsMatch(email.Trim(), emailRegex, RegexOptions.IgnoreCase, System.TimeSpan.FromMilliseconds(250));
        }
    }
}
