/*
 * Shows a popup through the Rg.Plugins.Popup stack, with an add button visible only when the view
 * model's Medicaid card reports head of household. Show refuses to push when the topmost popup has
 * the same AutomationId. Both buttons call Dismiss, which pops the topmost popup, and the add path
 * then runs the household link command.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Controls.Labels;
using GarviRex.Forms.Features.MedicaidCard.Extensions;
using GarviRex.Forms.Features.MedicaidCard.Pages.Details;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Popups.MedicaidCards
{
    public partial class MedicaidCardSuccessPopup : BasePopupPage
    {
        private MedicaidCardDetailsPageViewModel viewModel;

        public MedicaidCardSuccessPopup(MedicaidCardDetailsPageViewModel viewModel)
        {
            InitializeComponent();

            this.viewModel = viewModel;
            this.HasSystemPadding = Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android;
            this.HasKeyboardOffset = false;

            addBtn.IsVisible = viewModel.MedicaidCard.GetIsHeadOfHousehold();
        }

        public async Task Show(bool animated = true)
        {
            // A second Show while a popup with an equal AutomationId sits on top returns without
            // pushing a duplicate.
            if(PopupNavigation.Instance.PopupStack.Count > 0 &&
                PopupNavigation.Instance.PopupStack[PopupNavigation.Instance.PopupStack.Count - 1] is BasePopupPage currentPopup &&
                currentPopup.AutomationId == this.AutomationId)
            {
                return;
            }

            await PopupNavigation.Instance.PushAsync(this, animated);
        }

        async void AddPressed(object sender, EventArgs e)
        {
            await Dismiss();

            await viewModel.ExecuteHouseholdLinkCommand();
        }

        async void DismissPressed(object sender, EventArgs e)
        {
            await Dismiss();
        }

        public async Task Dismiss()
        {
            // The count check skips PopAsync when no popup is open; otherwise the topmost popup is
            // removed.
            if (PopupNavigation.Instance.PopupStack.Count <= 0)
            {
                return;
            }
            else
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }
    }
}
