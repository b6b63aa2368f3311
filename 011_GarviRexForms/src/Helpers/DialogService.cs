/*
 * Wraps Acr.UserDialogs loading indicators and cancellable dialogs, along with Popup-based error
 * and success messages. The action sheet, confirm and alert each replace the shared
 * CancellationTokenSource before showing. Cancelling the current source therefore targets only the
 * dialog opened most recently, and a cancelled dialog resolves to a fixed fallback instead of
 * throwing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using GarviRex.Forms.Controls.Popups;
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Forms.Helpers
{
    public static class DialogService
    {
        /// <summary>
        /// Publicly readable so that other code can cancel the open dialog; the setter is private,
        /// and each cancellable Show method installs a fresh source.
        /// </summary>
        public static CancellationTokenSource CancellationTokenSource { get; private set; }

        static DialogService()
        {
            CancellationTokenSource = new CancellationTokenSource();
        }

        public static void ShowLoading()
        {
            UserDialogs.Instance.ShowLoading();
        }

        public static void ShowLoading(string loadingMessage)
        {
            UserDialogs.Instance.ShowLoading(loadingMessage);
        }

        public static async Task<string> ShowActionSheet(string title, string cancel, string destructive, string[] buttons = null, Action cancelAction = null)
        {
            // A source cancelled earlier stays cancelled, so reusing it would hand the new dialog
            // an already-cancelled token.
            CancellationTokenSource = new CancellationTokenSource();

            try
            {
                return await UserDialogs.Instance.ActionSheetAsync(title, cancel, destructive, CancellationTokenSource.Token, buttons);
            }
            catch (TaskCanceledException)
            {
                // On cancellation the optional callback runs and the cancel button text is
                // returned, as if the user had chosen it.
                cancelAction?.Invoke();
                return await Task.FromResult(cancel);
            }
        }

        public static void HideLoading()
        {
            UserDialogs.Instance.HideLoading();
        }

        public static async Task<bool> ShowConfirm(string title, string message, string okText = "OK", string cancelText = "Cancel", Action cancelAction = null)
        {
            CancellationTokenSource = new CancellationTokenSource();

            try
            {
                return await UserDialogs.Instance.ConfirmAsync(message, title, okText, cancelText, CancellationTokenSource.Token);
            }
            catch (TaskCanceledException)
            {
                // A cancelled confirm counts as a refusal: the callback runs and false is
                // returned.
                cancelAction?.Invoke();
                return false;
            }
        }

        public static async Task ShowAlert(string title, string message, string closeText = "Close")
        {
            CancellationTokenSource = new CancellationTokenSource();

            try
            {
                await UserDialogs.Instance.AlertAsync(message, title, closeText, CancellationTokenSource.Token);
            }
            catch (TaskCanceledException)
            {
                // Eat
            }
        }

        public static async Task ShowError(string errorMessage, string title = "Oops", string okText = "Close", Action dismissed = null, bool isLargePopup = false)
        {
            // The popup id embeds the title, for example 'errorPopupOops' for the default title.
            var popup = new Popup($"errorPopup{title}", title)
            {
                IsLargePopup = isLargePopup
            };
            popup.AddText(errorMessage);
            popup.AddDismiss(dismissed);
            await popup.Show();
        }

        public static async Task ShowErrors(List<string> errorMessages, string title = "Error", Action dismissed = null)
        {
            var popup = new Popup($"errorPopup{title}", title)
            {
                IsSmallText = true,
                IsLargePopup = true
            };

            // Several messages become lines prefixed with '• '. A single message is shown as it
            // is, and an empty list passes null to AddText.
            if (errorMessages.Count > 1)
            {
                foreach (var e in errorMessages)
                {
                    popup.AddText($"• {e}");
                }
            }
            else
            {
                popup.AddText(errorMessages.FirstOrDefault());
            }

            popup.AddDismiss(dismissed);
            await popup.Show();
        }

        public static async Task ShowSuccess(string successMessage, string title = "Success", Action dismissed = null)
        {
            var popup = new Popup("successPopup", title);
            popup.AddText(successMessage);
            popup.AddDismiss(dismissed);
            await popup.Show();
        }
    }
}
