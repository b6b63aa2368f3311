/*
 * Builds a popup menu that has an optional header and a row of action buttons, and is shown and
 * closed through the Rg.Plugins.Popup navigation stack. Show pushes the page unless the topmost
 * popup already carries the same AutomationId. The positive, negative and dismiss buttons all go
 * into vwButtonContainer, and positive and negative presses run through AddActionButton. One
 * btnIsPressed flag is shared by every button, so presses arriving while an earlier handler is
 * still running are ignored.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Controls.Buttons;
using GarviRex.Forms.Resource.Helpers;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HealthCardMenuPopup : BasePopupPage
    {
        /// <summary>
        /// Set for the duration of any button's press handler, so a second press on this button or
        /// another one does nothing until that handler finishes.
        /// </summary>
        bool btnIsPressed;

        public HealthCardMenuPopup(string automationId, string headerText)
        {
            AutomationId = automationId;

            InitializeComponent();
            lblHeader.Text = headerText;
            // The header stays hidden when headerText is null or empty.
            lblHeader.IsVisible = !string.IsNullOrEmpty(headerText);

            // System padding is applied only on Android.
            HasSystemPadding = Device.RuntimePlatform == Device.Android;
            HasKeyboardOffset = false;
        }

        public bool IsLargePopup { get; set; }
        public bool IsBottomPopup { get; set; }

        public async Task Show(bool animated = true)
        {

            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                // Only the top of the stack is checked, so a popup with the same AutomationId
                // further down does not stop the push.
                if (PopupNavigation.Instance.PopupStack[PopupNavigation.Instance.PopupStack.Count - 1] is BasePopupPage activePopup)
                {
                    if (activePopup.AutomationId == this.AutomationId)
                    {
                        return; //No need to push this one to the stack
                    }
                }
            }

            await PopupNavigation.Instance.PushAsync(this, animated);
        }

        public void AddPositiveAction(string title, Func<Task> action, bool autoDismiss = true)
        {
            var btnAction = new PositiveButton
            {
                Text = title
            };

            AddActionButton(btnAction, action, autoDismiss);
        }

        public void AddNegativeAction(string title,Func<Task> action, bool autoDismiss = true)
        {
            var btnAction = new NegativeButton
            {
                Text = title,
                TextColor = Colors.Red,
                BorderColor = Colors.Red,
                BackgroundColor = Colors.White,
            };

            AddActionButton(btnAction, action, autoDismiss);
        }

        public async Task Dismiss()
        {
            // This pops whichever popup is on top, which is not necessarily this page.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }

        public void AddDismiss(Action dismissed = null)
        {
            var btnAction = new NegativeButton
            {
                Text = "Dismiss"
            };

            btnAction.Pressed += async (sender, e) =>
            {
                if (!btnIsPressed)
                {
                    btnIsPressed = true;
                    await Dismiss();
                    btnIsPressed = false;
                }
            };

            vwButtonContainer.Children.Add(btnAction);

            if (dismissed != null)
            {
                // The callback runs on every Disappearing of this page, whatever caused it, not
                // only after the Dismiss button.
                Disappearing += (sender, e) =>
                {
                    dismissed();
                };
            }
        }

        protected void AddActionButton(Button button, Func<Task> action, bool autoDismiss = true)
        {
            button.Pressed += async (sender, e) =>
            {
                if (!btnIsPressed)
                {
                    btnIsPressed = true;
                    // Dismissal is awaited before the action runs, so with autoDismiss the action
                    // starts after the popup has left the stack.
                    if (autoDismiss)
                    {
                        await Dismiss();
                    }


                    await action();

                    btnIsPressed = false;
                }
            };

            vwButtonContainer.Children.Add(button);
        }
    }
}
