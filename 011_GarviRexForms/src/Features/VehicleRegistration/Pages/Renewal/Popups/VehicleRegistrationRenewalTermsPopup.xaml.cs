/*
 * Shows a renewal-terms popup on Rg.Plugins.Popup's shared stack and closes it by popping the top
 * entry; Show skips pushing when the top popup already has this page's AutomationId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GarviRex.Forms.Controls.Popups;
using Rg.Plugins.Popup.Services;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal.Popups
{

    public partial class VehicleRegistrationRenewalTermsPopup : BasePopupPage
    {
        public VehicleRegistrationRenewalTermsPopup()
        {
            InitializeComponent();
            
        }

        private async void HandleClosePressed(object sender, EventArgs e)
        {
            // Pops only when the stack holds an entry, and removes whatever is on top, which need
            // not be this page.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }

        public async Task Show(bool animated = true)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                // Only the topmost popup is compared, so a matching copy lower in the stack still
                // allows the push.
                if (PopupNavigation.Instance.PopupStack[PopupNavigation.Instance.PopupStack.Count - 1] is Popup currentPopup && currentPopup.AutomationId == AutomationId)
                {
                    return;
                }
            }

            await PopupNavigation.Instance.PushAsync(this, animated);
        }
    }

}
