/*
 * Bridges Google Play services tasks to .NET async code. ToAwaitableTask attaches a listener
 * holding a TaskCompletionSource and returns its Task, which the listener completes once the Play
 * task finishes.
 */
using Android.Gms.Tasks;
using Java.Lang;
using System.Threading.Tasks;

namespace GarviRex.Droid.Helpers
{
    public class TaskCompleteListener : Java.Lang.Object, IOnCompleteListener
    {
        readonly TaskCompletionSource<Object> taskCompletionSource;

        public TaskCompleteListener(TaskCompletionSource<Object> tcs)
        {
            taskCompletionSource = tcs;
        }

        public void OnComplete(Android.Gms.Tasks.Task task)
        {
            // Cancellation is checked first; a task neither canceled nor successful counts as
            // failed, so its exception reaches the awaiting caller.
            if (task.IsCanceled)
                taskCompletionSource.SetCanceled();
            else if (task.IsSuccessful)
                taskCompletionSource.SetResult(task.Result);
            else
                taskCompletionSource.SetException(task.Exception);
        }
    }

    public static class TaskCompletionSourceExtensions
    {
        public static Task<Object> ToAwaitableTask(this Android.Gms.Tasks.Task task)
        {
            var tcs = new TaskCompletionSource<Object>();
            var listener = new TaskCompleteListener(tcs);
            task.AddOnCompleteListener(listener);
            return tcs.Task;
        }
    }
}
