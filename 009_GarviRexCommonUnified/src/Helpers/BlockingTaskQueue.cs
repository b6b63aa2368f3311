/*
 * Runs async callers one at a time in the order they called WaitInLineAsync. Each call appends its
 * own TaskCompletionSource to a shared list under a lock, then loops: it drops completed entries
 * from the head, returns once its own entry is first, and otherwise awaits the current head and
 * checks again. The returned IDisposable completes the caller's entry when disposed, and that
 * releases the next waiter, so every caller must dispose it, usually with using, or all later
 * callers keep waiting.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace GarviRex.Common.Unified.Helpers
{
    public sealed class BlockingTaskQueue
    {
        private readonly object actionSync = new object();
        /// <summary>
        /// Shared by every caller and touched only inside the lock on actionSync; list order is the
        /// order of entry.
        /// </summary>
        private readonly List<TaskCompletionSource<bool>> pendingTask = new List<TaskCompletionSource<bool>>();

        /// <summary>
        /// Enters the first available execution. The task completes when the action is handled. Available as fast as possible.
        /// </summary>
        public async Task<System.IDisposable> WaitInLineAsync([CallerMemberName] string memberName = "", [CallerFilePath] string filePath = "")
        {
            Trace.WriteLine($"Requesting blocking call to {memberName} in {filePath}");
            TaskCompletionSource<bool> thisAction;
            lock (actionSync)
            {
                thisAction = new TaskCompletionSource<bool>();
                pendingTask.Add(thisAction);
            }

            while (true)
            {
                TaskCompletionSource<bool> waitingFor;
                lock (actionSync)
                {
                    // The list cannot be empty here, because this caller's own entry stays in it
                    // until disposal completes it. Finished heads are removed lazily by whichever
                    // waiter next takes the lock.
                    waitingFor = pendingTask[0];
                    if (waitingFor.Task.IsCompleted)
                    {
                        pendingTask.RemoveAt(0);
                        continue;
                    }

                    // Owning the head means every earlier entry has completed; this entry stays at
                    // the head until Dispose completes it and a later pass removes it.
                    if (thisAction == waitingFor)
                    {
                        Trace.WriteLine($"Starting blocking call to {memberName} in {filePath}");
                        return new DisposeComplete(thisAction, memberName, filePath);
                    }
                }

                // Will await here and then check again
                await waitingFor.Task;
            }
        }

        private class DisposeComplete : System.IDisposable
        {
            private readonly TaskCompletionSource<bool> thisAction;
            private readonly string memberName;
            private readonly string filePath;

            public DisposeComplete(TaskCompletionSource<bool> thisAction, string memberName, string filePath)
            {
                this.thisAction = thisAction;
                this.memberName = memberName;
                this.filePath = filePath;
            }

            public void Dispose()
            {
                Trace.WriteLine($"finishing blocking call to {memberName} in {filePath}");
                // TrySetResult turns a second Dispose into a no-op and wakes every task awaiting
                // this entry.
                thisAction.TrySetResult(true);
            }
        }
    }
}
