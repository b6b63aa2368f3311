// Stand-in for the Rg.Plugins.Popup package: IPopupNavigation and PopupNavigation.Instance, a
// real popup stack. Pages pushed get Appearing and, when removed, Disappearing, as on a device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        event EventHandler<PopupNavigationEventArgs> Pushed;

        event EventHandler<PopupNavigationEventArgs> Popped;

        /// <summary>The open popups, bottom first; the last one is on top.</summary>
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);

        Task PopAllAsync(bool animate = true);

        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Events
{
    public class PopupNavigationEventArgs : EventArgs
    {
        public PopupNavigationEventArgs(PopupPage page, bool isAnimated)
        {
            Page = page;
            IsAnimated = isAnimated;
        }

        public PopupPage Page { get; }

        public bool IsAnimated { get; }
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupStackNavigation();
    }

    sealed class PopupStackNavigation : IPopupNavigation
    {
        readonly List<PopupPage> stack = new List<PopupPage>();

        public event EventHandler<PopupNavigationEventArgs> Pushed;

        public event EventHandler<PopupNavigationEventArgs> Popped;

        // A copy, so callers may remove pages while they walk it.
        public IReadOnlyList<PopupPage> PopupStack
        {
            get { lock (stack) return stack.ToArray(); }
        }

        /// <summary>
        /// In this stub animate only rides along in the event args, and the task is already
        /// complete on return; the package's PushAsync plays the popup's appearing animation when
        /// animate is true and completes after it.
        /// </summary>
        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            lock (stack)
            {
                if (stack.Contains(page))
                    throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
                stack.Add(page);
            }
            // Parented to the application, the popup finds the app's resources as the pages do.
            page.Parent = Application.Current;
            Pushed?.Invoke(this, new PopupNavigationEventArgs(page, animate));
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            PopupPage top;
            lock (stack)
                top = stack.LastOrDefault() ?? throw new IndexOutOfRangeException("No Page in PopupStack");
            return RemovePageAsync(top, animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            var pages = PopupStack;
            if (pages.Count == 0)
                throw new IndexOutOfRangeException("No Page in PopupStack");
            foreach (var page in pages.Reverse())
                await RemovePageAsync(page, animate);
        }

        /// <summary>
        /// As with PushAsync, no disappearing animation is played here, whatever animate says, and
        /// the returned task is already complete.
        /// </summary>
        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            lock (stack)
            {
                if (!stack.Remove(page))
                    throw new InvalidOperationException("The page has not been pushed yet or has been removed already");
            }
            page.SendDisappearing();
            page.Parent = null;
            Popped?.Invoke(this, new PopupNavigationEventArgs(page, animate));
            return Task.CompletedTask;
        }
    }
}
