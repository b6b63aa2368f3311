/*
 * Shows a popup whose buttons are added at run time into vwButtonContainer, each running a
 * caller-supplied async action. Show pushes the page onto the Rg.Plugins.Popup navigation stack,
 * and Dismiss pops the top of that stack. Every button shares one btnIsPressed flag, so while any
 * button's handler is still awaiting, presses on all buttons of this popup are ignored.
 * AddPositiveAction and AddNegativeAction only style a button before handing it to
 * AddActionButton.
 */
using GarviRex.Forms.Controls.Buttons;
using GarviRex.Forms.Resource.Helpers;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Popups.VehicleRegistrations
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FindVehiclesMenuPopup : BasePopupPage
    {
        /// <summary>
        /// True while a handler from AddActionButton or AddDismiss is awaiting; shared across all
        /// buttons, so one press blocks every other button on this popup until it finishes.
        /// </summary>
        bool btnIsPressed = false;
        public FindVehiclesMenuPopup(string automationId)
        {
            // Show compares this id with the top popup's AutomationId, so two popups built with
            // the same id are not stacked by Show.
            AutomationId = automationId;
            InitializeComponent();
            HasSystemPadding = Device.RuntimePlatform == Device.Android;
            HasKeyboardOffset = false;
        }

        public async Task Show(bool animated = true)
        {
            // Skips the push when the top popup already has this AutomationId, so a repeated Show
            // does not stack a second copy.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                var existingPopup = PopupNavigation.Instance.PopupStack[PopupNavigation.Instance.PopupStack.Count - 1];
                if (existingPopup != null && existingPopup.AutomationId == AutomationId)
                {
                    return;
                }
            }

            await PopupNavigation.Instance.PushAsync(this, animated);
        }

        public void AddPositiveAction(string title, Func<Task> action, bool autoDismiss = true)
        {
            var button = new PositiveButton
            {
                Text = title
            };
            AddActionButton(button, action, autoDismiss);
        }

        public void AddNegativeAction(string title, Func<Task> action, bool autoDismiss = true)
        {
            var button = new NegativeButton
            {
                Text = title,
                TextColor = Colors.Red,
                BorderColor = Colors.Red,
                BackgroundColor = Colors.White
            };
            AddActionButton(button, action, autoDismiss);
        }

        /// <summary>
        /// Pops whichever popup is topmost, which is this one only if nothing was pushed above it;
        /// with an empty stack it does nothing.
        /// </summary>
        public async Task Dismiss()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }

        public void AddDismiss(Action dismissed = null)
        {
            var dismissButton = new NegativeButton
            {
                Text = "Dismiss"
            };

            dismissButton.Pressed += async (sender, e) =>
            {
                if (!btnIsPressed)
                {
                    btnIsPressed = true;
                    await Dismiss();
                    btnIsPressed = false;
                }

            };
            vwButtonContainer.Children.Add(dismissButton);

            // The callback is tied to Disappearing rather than to the Dismiss button, so it also
            // runs when the page closes another way, such as through an action button with
            // autoDismiss.
            if (dismissed != null)
            {
                Disappearing += (sender, e) => {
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
                    // The guard flag is set before the popup is closed, so a second tap during
                    // the close animation is ignored.
                    btnIsPressed = true;
                    // With autoDismiss the popup is popped before action runs; with autoDismiss
                    // false the popup stays open and the flag blocks further presses until action
                    // completes.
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
