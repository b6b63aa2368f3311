/*
 * Shows a popup menu whose buttons are built in code and stacked in vwButtonContainer, in the
 * order they are added. Show pushes the page onto the Rg.Plugins.Popup stack unless the topmost
 * popup already has the same AutomationId. AddPositiveAction and AddNegativeAction build styled
 * buttons and route them through AddActionButton. AddDismiss adds a plain closing button. Every
 * button shares the btnIsPressed flag, so only one press is handled at a time.
 */
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Popups.MedicaidCards
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedicaidCardMenuPopup : BasePopupPage
    {
        /// <summary>
        /// Shared by all buttons on this page. While one press is being handled, presses on any
        /// other button are ignored until that handler clears the flag.
        /// </summary>
        private bool btnIsPressed;

        //================================================================================
        // Constructor
        //================================================================================

        public MedicaidCardMenuPopup(string automationId)
        {
            AutomationId = automationId;
            InitializeComponent();
            
            // System padding is applied only on Android; other platforms lay out without it.
            HasSystemPadding = Device.RuntimePlatform == Device.Android;
            HasKeyboardOffset = false;
        }

        //================================================================================
        // Public Methods
        //================================================================================

        public async Task Show(bool animated = true)
        {
            if(PopupNavigation.Instance.PopupStack.Count > 0){
                // Only the topmost popup is checked. If it is a BasePopupPage with the same
                // AutomationId, a repeated tap returns without stacking a duplicate menu. With an
                // empty stack, the page is always pushed.
                if(PopupNavigation.Instance.PopupStack[PopupNavigation.Instance.PopupStack.Count-1] is BasePopupPage oldPopupPage){
                    if(oldPopupPage.AutomationId == AutomationId){
                        return;
                    }
                }
            }
            await PopupNavigation.Instance.PushAsync(this, animated);
        }

        public void AddPositiveAction(string title, Func<Task> action, bool autoDismiss = true)
        {
            var button = new GarviRex.Forms.Controls.Buttons.PositiveButton
            {
                Text = title
            };

            AddActionButton(button, action, autoDismiss);
        }

        /// <summary>
        /// Differs from AddPositiveAction only in the button type and its red-on-white styling.
        /// </summary>
        public void AddNegativeAction(string title, Func<Task> action, bool autoDismiss = true)
        {
            var button = new GarviRex.Forms.Controls.Buttons.NegativeButton
            {
                Text = title,
                TextColor = GarviRex.Forms.Resource.Helpers.Colors.Red,
                BorderColor = GarviRex.Forms.Resource.Helpers.Colors.Red,
                BackgroundColor = GarviRex.Forms.Resource.Helpers.Colors.White,
            };

            AddActionButton(button, action, autoDismiss);
        }

        public async Task Dismiss()
        {
            // With an empty popup stack this does nothing, instead of calling PopAsync with
            // nothing to pop.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }

        public void AddDismiss(Action dismissed = null)
        {
            var button = new GarviRex.Forms.Controls.Buttons.NegativeButton
            {
                Text = "Dismiss"
            };

            button.Pressed += async (sender,e) =>
            {
                if (!btnIsPressed)
                {
                    btnIsPressed = true;
                    await Dismiss();
                    btnIsPressed = false;
                }
            };

            vwButtonContainer.Children.Add(button);

            if (dismissed != null)
            {
                // Hooked to Disappearing, so the callback runs however the page leaves: through
                // this button, an auto-dismissing action or any other pop.
                Disappearing += (sender, e) => dismissed.Invoke();
            }
        }

        protected void AddActionButton(Button button, Func<Task> action, bool autoDismiss = true)
        {
            button.Pressed += async (sender,e) =>
            {
                if (!btnIsPressed)
                {
                    // The flag is set before the auto-dismiss, so a second tap during the
                    // dismiss animation is ignored.
                    btnIsPressed = true;
                    if (autoDismiss)
                        await Dismiss();

                    // With autoDismiss the action runs only after the popup is popped. Otherwise
                    // it runs while the menu stays open.
                    await action();
                    btnIsPressed = false;
                }
            };

            vwButtonContainer.Children.Add(button);
        }
    }
}
