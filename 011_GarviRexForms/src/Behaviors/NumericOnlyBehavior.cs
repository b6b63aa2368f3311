/*
 * Entry behavior that drops the last character whenever the new text holds any non-digit, attached
 * and detached with the entry.
 */
using System.Linq;
using Xamarin.Forms;

namespace GarviRex.Forms.Behaviors
{
    public class NumericOnlyBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        /// <summary>
        /// Setting Text raises TextChanged again, so the shortened text is checked once more.
        /// Example: "12a" becomes "12". Null, empty or whitespace-only text is left untouched.
        /// </summary>
        private static void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            if (!string.IsNullOrWhiteSpace(args.NewTextValue))
            {
                bool isValid = args.NewTextValue.ToCharArray().All(char.IsDigit);
                ((Entry)sender).Text = isValid ? args.NewTextValue : args.NewTextValue.Remove(args.NewTextValue.Length - 1);
            }
        }
    }
}
