// Stand-in for the Acr.UserDialogs package: UserDialogs.Instance with the loading indicator,
// action sheet, confirm and alert the app's DialogService calls. With no screen, the open dialog
// is kept in PendingDialog, where a host shows it and answers it; the awaited task then completes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void ShowLoading(string title = null);

        void HideLoading();

        Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons);

        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);

        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new UserDialogsImpl();
    }

    public class UserDialogsImpl : IUserDialogs
    {
        public void ShowLoading(string title = null) => PendingDialog.SetLoading(title ?? "Loading");

        public void HideLoading() => PendingDialog.SetLoading(null);

        /// <summary>
        /// The buttons are offered in order, then destructive and cancel when given; the answer is
        /// the chosen button's text.
        /// </summary>
        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            var texts = (buttons ?? Array.Empty<string>()).Concat(new[] { destructive, cancel }.Where(x => x != null)).ToArray();
            return PendingDialog.Open(title, null, texts, cancelToken, index => texts[index]);
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null) =>
            PendingDialog.Open(title, message, new[] { okText ?? "Ok", cancelText ?? "Cancel" }, cancelToken, index => index == 0);

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null) =>
            PendingDialog.Open(title, message, new[] { okText ?? "Ok" }, cancelToken, index => true);
    }

    /// <summary>
    /// A dialog waiting for its answer. Dialogs stack: Current is the one on top. Changed is
    /// raised whenever a dialog opens or closes or the loading indicator changes.
    /// </summary>
    public sealed class PendingDialog
    {
        static readonly List<PendingDialog> open = new List<PendingDialog>();
        readonly Action<int> answer;
        readonly Action cancel;

        PendingDialog(string title, string message, IReadOnlyList<string> buttons, Action<int> answer, Action cancel)
        {
            Title = title;
            Message = message;
            Buttons = buttons;
            this.answer = answer;
            this.cancel = cancel;
        }

        public static event EventHandler Changed;

        public static PendingDialog Current
        {
            get { lock (open) return open.LastOrDefault(); }
        }

        /// <summary>The loading indicator's text while it shows, else null.</summary>
        public static string LoadingText { get; private set; }

        public string Title { get; }

        public string Message { get; }

        public IReadOnlyList<string> Buttons { get; }

        /// <summary>Taps the button at index (0-based, as listed in Buttons).</summary>
        public void Answer(int index)
        {
            if (index < 0 || index >= Buttons.Count)
                throw new ArgumentOutOfRangeException(nameof(index));
            if (Close())
                answer(index);
        }

        internal static void SetLoading(string text)
        {
            LoadingText = text;
            Changed?.Invoke(null, EventArgs.Empty);
        }

        internal static Task<T> Open<T>(string title, string message, IReadOnlyList<string> buttons, CancellationToken? cancelToken, Func<int, T> result)
        {
            var completion = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            var registration = default(CancellationTokenRegistration);
            var dialog = new PendingDialog(title, message, buttons,
                index => { registration.Dispose(); completion.TrySetResult(result(index)); },
                () => completion.TrySetCanceled());
            lock (open)
                open.Add(dialog);
            Changed?.Invoke(null, EventArgs.Empty);
            // A cancelled token closes the dialog and the awaiting caller gets TaskCanceledException.
            if (cancelToken is CancellationToken token)
                registration = token.Register(() => { if (dialog.Close()) dialog.cancel(); });
            return completion.Task;
        }

        bool Close()
        {
            lock (open)
            {
                if (!open.Remove(this))
                    return false;
            }
            Changed?.Invoke(null, EventArgs.Empty);
            return true;
        }
    }
}
