using System;
using System.Threading.Tasks;
using GarviRex.Forms.Controls.Popups;

namespace GarviRex.Forms.Features.Mdl.Views;

/// <summary>
/// Ensures only one instance of a popup exists at any given time, even if called async.
/// </summary>
public static class SingletonPopup
{
    private static readonly object Sync = new();

    private static Task<Popup> nextPopupTask;

    private static Task cleanupTask = Task.CompletedTask;

    private static Popup currentPopup;

    /// <summary>
    ///     Queues a new <see cref="Popup"></see> for presentation. Clears out the previous popup first if one exists.
    /// </summary>
    /// <param name="automationId">The related popup's automation id.</param>
    /// <param name="headerText">The header text for the new popup.</param>
    /// <returns>The popup</returns>
    public static async Task<Popup> GetPopup(string automationId, string headerText)
    {
        // Waits for any earlier dismissal to finish before touching shared state, so a new popup
        // never appears while the previous one is still closing.
        await cleanupTask;

        lock (Sync)
        {
            if (currentPopup != null)
            {
                // The dismiss task becomes the new cleanup task, so the next caller also waits on
                // it.
                cleanupTask = currentPopup.Dismiss();
                currentPopup = null;
            }

            // The popup is created only after cleanup completes, and under the lock, so two racing
            // callers cannot both set currentPopup.
            var previousPopupTask = nextPopupTask ?? Task.FromResult<Popup>(null);
            nextPopupTask = Task.WhenAll(cleanupTask, previousPopupTask).ContinueWith(async (_) =>
            {
                Task dismissTask;
                lock (Sync)
                {
                    dismissTask = currentPopup?.Dismiss() ?? Task.CompletedTask;
                    currentPopup = null;
                }

                await dismissTask;
                lock (Sync)
                {
                    currentPopup = new Popup(automationId, headerText);
                    return currentPopup;
                }
            }).Unwrap();
        }

        return await nextPopupTask;
    }
}
