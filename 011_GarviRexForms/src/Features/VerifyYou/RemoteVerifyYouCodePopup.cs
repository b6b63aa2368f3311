/*
 * Lets the user type a remote verification code into a numeric field limited to six characters,
 * prefilled with the given code, under one accept button from the base class. EnteredCode reads
 * and writes that field, and ClearText empties it.
 */
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Controls.Views;
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VerifyYou
{
    public class RemoteVerifyYouCodePopup : RemoteVerifyYouBasePopup
    {
        private readonly TextEntry textBox;

        public RemoteVerifyYouCodePopup(string automationId, string code, string headerText, string acceptText, Func<RemoteVerifyYouBasePopup, Task> acceptAction)
            : base(automationId, headerText, acceptText, acceptAction)
        {
            this.textBox = new TextEntry
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Placeholder = "Remote VerifyYou Code",
                Margin = new Thickness(0, 20, 0, 20),
                Keyboard = Keyboard.Numeric,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                MaxLength = 6,
                FontSize = 17,
                Text = code,
            };
            AddView(this.textBox);
        }

        public override string EnteredCode
        {
            // An empty field is reported as an empty string, so callers can test the code without
            // a null check.
            get { return textBox.Text ?? string.Empty; }
            set { textBox.Text = value; }
        }

        public void ClearText()
        {
            textBox.Text = string.Empty;
        }
    }
}
