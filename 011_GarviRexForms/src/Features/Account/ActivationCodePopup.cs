/*
 * Shows a large popup with a single numeric entry, capped at six characters, for an activation
 * code. It stays open when the app is backgrounded, and callers read the value through EnteredCode
 * or reset it with ClearText.
 */
using Xamarin.Forms;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Controls.Views;

namespace GarviRex.Forms.Features.Account
{
    public class ActivationCodePopup :   Popup
    {
        readonly TextEntry textBox;

        public ActivationCodePopup(string automationId, string headerText)
            : base(automationId, headerText)
        {
            IsLargePopup = true;
            ShouldRemainOpenWhenBackgrounded = true;
            textBox = new TextEntry
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            textBox.Placeholder = "Activation Code";
            textBox.Margin = new Thickness(0, 20, 0, 20);
            textBox.Keyboard = Keyboard.Numeric;
            textBox.MaxLength = 6;
            AddView(textBox);
        }

        /// <summary>
        /// Null text becomes an empty string, so callers need no null check.
        /// </summary>
        public string EnteredCode => textBox.Text ?? string.Empty;
        public void ClearText()
        {
            textBox.Text = string.Empty;
        }
    }
}
