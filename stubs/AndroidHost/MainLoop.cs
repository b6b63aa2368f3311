// Stands in for Android's main (UI) thread and its Looper: one thread runs every posted piece of
// work in turn, and it is the SynchronizationContext there, so awaits in the app come back to it.
// When no work is waiting, the loop calls its idle action (the host shows the screen then).
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace GarviRex.AndroidHost
{
    public sealed class MainLoop : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback Callback, object State)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        volatile bool quit;

        public static MainLoop Current { get; } = new MainLoop();

        public Thread Thread { get; private set; }

        public bool IsMainThread => Thread.CurrentThread == Thread;

        public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread)
            {
                d(state);
                return;
            }
            using var done = new ManualResetEventSlim();
            Exception error = null;
            Post(_ =>
            {
                try { d(state); }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            }, null);
            done.Wait();
            if (error != null)
                throw error;
        }

        public override SynchronizationContext CreateCopy() => this;

        public void Post(Action action) => Post(_ => action(), null);

        public void Quit() => Post(() => quit = true);

        /// <summary>
        /// Runs on the calling thread until Quit: first start, then each posted callback; onIdle runs
        /// whenever the queue is empty. An exception that escapes a callback (an async void method,
        /// say) would end the app on a device; here it is printed and the loop goes on.
        /// </summary>
        public void Run(Action start, Action onIdle)
        {
            Thread = Thread.CurrentThread;
            SetSynchronizationContext(this);
            Execute(_ => start(), null);
            while (!quit)
            {
                if (!queue.TryTake(out var item))
                {
                    Execute(_ => onIdle(), null);
                    if (quit)
                        break;
                    item = queue.Take();
                }
                Execute(item.Callback, item.State);
            }
        }

        static void Execute(SendOrPostCallback callback, object state)
        {
            try
            {
                callback(state);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("[unhandled exception on the main thread] " + ex);
            }
        }
    }
}
