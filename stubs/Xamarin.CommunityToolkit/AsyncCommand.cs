// Stand-in for the Xamarin.CommunityToolkit package: the ObjectModel AsyncCommand/AsyncCommand<T>
// and their IAsyncCommand interfaces, with only the constructors and members the app calls.
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync();

        void RaiseCanExecuteChanged();
    }

    public interface IAsyncCommand<T> : ICommand
    {
        Task ExecuteAsync(T parameter);

        void RaiseCanExecuteChanged();
    }

    /// <summary>
    /// Runs a Task-returning delegate as an ICommand. When allowsMultipleExecutions is false the
    /// command cannot execute (and Execute does nothing) while a run is still in progress.
    /// </summary>
    public class AsyncCommand : IAsyncCommand
    {
        readonly Func<Task> execute;
        readonly Func<bool> canExecute;
        readonly AsyncCommandRuns runs;

        public AsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool allowsMultipleExecutions = true)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
            runs = new AsyncCommandRuns(allowsMultipleExecutions, RaiseCanExecuteChanged);
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => runs.MayStart && (canExecute?.Invoke() ?? true);

        public Task ExecuteAsync() => runs.Run(execute);

        // Like the toolkit, a fault is not caught here: it surfaces on the caller's context.
        public async void Execute(object parameter)
        {
            if (runs.MayStart)
                await ExecuteAsync();
        }

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public class AsyncCommand<T> : IAsyncCommand<T>
    {
        readonly Func<T, Task> execute;
        readonly AsyncCommandRuns runs;

        public AsyncCommand(Func<T, Task> execute, bool allowsMultipleExecutions = true)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            runs = new AsyncCommandRuns(allowsMultipleExecutions, RaiseCanExecuteChanged);
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => runs.MayStart;

        public Task ExecuteAsync(T parameter) => runs.Run(() => execute(parameter));

        public async void Execute(object parameter)
        {
            if (runs.MayStart)
                await ExecuteAsync(parameter == null ? default : (T)parameter);
        }

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Counts the runs in progress of one command and tells its owner when it may start again.
    /// </summary>
    sealed class AsyncCommandRuns
    {
        readonly bool allowsMultipleExecutions;
        readonly Action canExecuteChanged;
        int running;

        public AsyncCommandRuns(bool allowsMultipleExecutions, Action canExecuteChanged)
        {
            this.allowsMultipleExecutions = allowsMultipleExecutions;
            this.canExecuteChanged = canExecuteChanged;
        }

        public bool MayStart => allowsMultipleExecutions || Volatile.Read(ref running) == 0;

        public async Task Run(Func<Task> run)
        {
            if (Interlocked.Increment(ref running) == 1 && !allowsMultipleExecutions)
                canExecuteChanged();
            try
            {
                await run();
            }
            finally
            {
                if (Interlocked.Decrement(ref running) == 0 && !allowsMultipleExecutions)
                    canExecuteChanged();
            }
        }
    }
}
