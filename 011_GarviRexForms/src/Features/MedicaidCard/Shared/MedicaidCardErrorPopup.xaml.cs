/*
 * Builds an error popup on the Rg.Plugins popup stack. The constructor fills in the message and
 * button text, and awaiting Show pushes the popup. The button's handler pops whatever popup is on
 * top.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;

namespace GarviRex.Forms.Controls.Popups.MedicaidCards
{
    /// <summary>
    /// Shows a Medicaid card error with one button that closes the popup.
    /// </summary>
    public partial class MedicaidCardErrorPopup : BasePopupPage
    {
        public MedicaidCardErrorPopup(string message, string buttonText = "Dismiss")
        {
            InitializeComponent();

            // HasSystemPadding is true only when running on Android.
            this.HasSystemPadding = Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android;
            this.HasKeyboardOffset = false;

            messageLabel.Text = message;
            actionButton.Text = buttonText;
        }

        public async Task Show(bool animated = true)
        {
            await PopupNavigation.Instance.PushAsync(this, animated);
        }

        async void DismissPressed(object sender, EventArgs e)
        {
            // Checking the stack first skips PopAsync when no popup is open, such as on a second
            // tap after the first one already closed it.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }
    }
}
