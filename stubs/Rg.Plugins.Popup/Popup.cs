// Stand-in for the Rg.Plugins.Popup package: the platform entry that routes the device's back
// button to the top popup, for a host to call from its own back handling.
using System;
using Rg.Plugins.Popup.Services;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        /// <summary>
        /// With a popup open, back goes to it: the popup closes unless its OnBackButtonPressed
        /// keeps it. Without one, backPressedHandler runs. Returns whether a popup took it.
        /// </summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            var stack = PopupNavigation.Instance.PopupStack;
            if (stack.Count == 0)
            {
                backPressedHandler?.Invoke();
                return false;
            }
            var top = stack[stack.Count - 1];
            if (!top.SendBackButtonPressed())
                _ = PopupNavigation.Instance.RemovePageAsync(top);
            return true;
        }
    }
}
