using System;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Logging;
using Rg.Plugins.Popup.Contracts;
using Xamarin.Forms;

namespace GarviRex.Forms.Extensions
{
    public static class NavigationExtensions
    {
        /// <summary>
        /// Push a page and clear the entire stack.
        /// </summary>
        public static async Task PushAndClearStackAsync(this INavigation navigation, Page page)
        {
            // The push happens first so the stack is never empty. Then every page whose type
            // differs from the new page is removed. Earlier pages of the same type stay.
            await navigation.PushAsync(page);
            foreach(var pageToRemove in navigation.NavigationStack.Where(x => x.GetType() != page.GetType()).ToList())
            {
                navigation.RemovePage(pageToRemove);
            }
        }

        /// <summary>
        /// Pushes the provided page and removes the current page from the stack.
        /// </summary>
        /// <param name="navigation">INavigation to push on to.</param>
        /// <param name="page">Page to be pushed.</param>
        /// <param name="animate">Determines if the transition should be animated or not.</param>
        public static async Task PushAndRemoveCurrentPageAsync(this INavigation navigation, Page page, bool animate = true)
        {
            // Captured before the push; afterwards LastOrDefault would return the new page
            // instead.
            var current = navigation.NavigationStack.LastOrDefault();
            await navigation.PushAsync(page, animate);
            navigation.RemovePage(current);
        }

        /// <summary>
        /// Automatically push the provided page and navigate straight to the page with the provided automation id.
        /// </summary>
        /// <param name="navigation">INavigation to push to</param>
        /// <param name="destination">Page to immediately push to.</param>
        /// <param name="rootId">AutomationId of the page to push this page to and clear the stack</param>
        public static async Task PushOnRootAndClear(this INavigation navigation, Page destination, string rootId)
        {
            // After the push, only pages whose AutomationId matches rootId or the destination's id
            // remain. Every page in between is removed.
            await navigation.PushAsync(destination);
            foreach (var page in navigation.NavigationStack.Where(x =>  x.AutomationId != rootId && x.AutomationId != destination.AutomationId).ToList())
            {
                navigation.RemovePage(page);
            }
        }

        /// <summary>
        /// Automatically push the provided page and ensure that there are no duplicates pages in the stack.
        /// Useful for VinPage -> VinPage or NumberPage -> NumberPage forward navigation
        /// </summary>
        /// <param name="navigation">INavigation to push to</param>
        /// <param name="destination">Page to immediately push to.</param>
        /// <param name="rootId">AutomationId of the page to keep in the stack.</param>
        public static async Task PushOnRootAndClearDuplicates(this INavigation navigation, Page destination, string rootId)
        {
            // Pages are removed before the push, so an earlier copy of the destination goes too,
            // unless it carries rootId. This leaves the root plus one fresh destination.
            foreach (var page in navigation.NavigationStack.Where(x => x.AutomationId != rootId).ToList())
            {
                navigation.RemovePage(page);
            }
            await navigation.PushAsync(destination);
        }

        /// <summary>
        /// Does the navigation stack for a page INavigation containt the page with the provided automation id.
        /// </summary>
        public static bool StackContains(this INavigation navigation, string pageAutomationId)
        {
            return navigation.NavigationStack.Any(x => x.AutomationId == pageAutomationId);
        }
        
        /// <summary>
        /// Pop a page only if the navigation stack is not empty.
        /// </summary>
        public static async Task PopPageSafely(this INavigation navigation)
        {
            // Skipped on an empty stack, so callers need not check first.
            if (navigation.NavigationStack.Count > 0)
            {
                await navigation.PopAsync(false);
            }
        }
        
        /// <summary>
        /// Pop a modal only if the modal stack is not empty.
        /// </summary>
        public static async Task PopModalSafely(this INavigation navigation, bool animate = false)
        {
            // Same guard for the modal stack; unanimated by default.
            if (navigation.ModalStack.Count > 0)
            {
                await navigation.PopModalAsync(animate);
            }
        }
        
        /// <summary>
        /// Pop all pages in modal stack.
        /// </summary>
        public static async Task PopAllModals(this INavigation navigation)
        {
            // The count is taken once because each pop shrinks ModalStack. Only the last pop
            // animates. For example, with 3 modals the pops run as false, false, true, so the
            // modals underneath vanish without extra transitions.
            var amount = navigation.ModalStack.Count;
            for (var i = 0; i < amount; i++)
            {
                await navigation.PopModalAsync(i == amount - 1);
            }
        }
        
        /// <summary>
        /// Close popups safely and async
        /// </summary>
        public static Task PopPopupsSafely(this IPopupNavigation navigation)
        {
            // A null navigation completes at once. The pop runs on the main thread. Only a
            // NullReferenceException is caught and logged; any other exception faults the returned
            // task.
            return navigation == null
                ? Task.CompletedTask
                : Device.InvokeOnMainThreadAsync(async () =>
                {
                    try
                    {
                        // `is true` also treats a null PopupStack as empty.
                        if (navigation.PopupStack?.Any() is true)
                        {
                            await navigation.PopAllAsync(true);
                        }
                    }
                    catch (NullReferenceException ex)
                    {
                        App.Resolve<ILogger>()
                        .LogException(ex, Helpers.DeviceInfo.Metadata);
                    }
                });
        }
    }
}
