// Stand-in for MvvmCross's commands (plain and async, with and without a parameter).
using System.Windows.Input;

namespace MvvmCross.Commands
{
    public interface IMvxCommand : ICommand
    {
        void RaiseCanExecuteChanged();
        void Execute();
        bool CanExecute();
    }

    public interface IMvxCommand<in T> : IMvxCommand
    {
        void Execute(T parameter);
        bool CanExecute(T parameter);
    }

    public interface IMvxAsyncCommand : IMvxCommand
    {
        Task ExecuteAsync(object parameter = null);
        bool IsRunning { get; }
        void Cancel();
    }

    public interface IMvxAsyncCommand<in T> : IMvxCommand<T>
    {
        Task ExecuteAsync(T parameter);
        bool IsRunning { get; }
        void Cancel();
    }

    public abstract class MvxCommandBase
    {
        /// <summary>
        /// Handlers are held by strong references and called at once, unlike MvvmCross's default
        /// weak command helper, which keeps weak references to them.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>The parameter as a T; a text (a view's typed value) is converted to a plain T (a bool, a number, an enum), as MvvmCross's own commands make a safe value.</summary>
        protected static T Cast<T>(object parameter) => parameter is T value ? value :
            parameter is string text && (Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T)) is var type && (type.IsEnum || type.IsPrimitive || type == typeof(decimal))
                ? (T)(type.IsEnum ? Enum.Parse(type, text, true) : Convert.ChangeType(text, type)) : default;
    }

    public class MvxCommand : MvxCommandBase, IMvxCommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute() => _canExecute?.Invoke() ?? true;
        public bool CanExecute(object parameter) => CanExecute();

        public void Execute()
        {
            if (CanExecute())
                _execute();
        }

        public void Execute(object parameter) => Execute();
    }

    public class MvxCommand<T> : MvxCommandBase, IMvxCommand<T>
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(T parameter) => _canExecute?.Invoke(parameter) ?? true;
        public bool CanExecute() => CanExecute(default(T));
        public bool CanExecute(object parameter) => CanExecute(Cast<T>(parameter));

        public void Execute(T parameter)
        {
            if (CanExecute(parameter))
                _execute(parameter);
        }

        public void Execute() => Execute(default(T));
        public void Execute(object parameter) => Execute(Cast<T>(parameter));
    }

    /// <summary>Runs one execution at a time unless concurrent executions are allowed.</summary>
    public abstract class MvxAsyncCommandBase : MvxCommandBase
    {
        private readonly bool _allowConcurrentExecutions;
        private CancellationTokenSource _cancellation;
        private int _running;

        protected MvxAsyncCommandBase(bool allowConcurrentExecutions)
        {
            _allowConcurrentExecutions = allowConcurrentExecutions;
        }

        public bool IsRunning => _running > 0;

        public void Cancel() => _cancellation?.Cancel();

        protected bool CanRun => _allowConcurrentExecutions || !IsRunning;

        protected async Task Run(Func<CancellationToken, Task> execute)
        {
            if (!CanRun)
                return;
            Interlocked.Increment(ref _running);
            _cancellation ??= new CancellationTokenSource();
            RaiseCanExecuteChanged();
            try
            {
                await execute(_cancellation.Token).ConfigureAwait(true);
            }
            finally
            {
                if (Interlocked.Decrement(ref _running) == 0)
                {
                    _cancellation.Dispose();
                    _cancellation = null;
                }
                RaiseCanExecuteChanged();
            }
        }
    }

    public class MvxAsyncCommand : MvxAsyncCommandBase, IMvxAsyncCommand
    {
        private readonly Func<CancellationToken, Task> _execute;
        private readonly Func<bool> _canExecute;

        public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : this(_ => execute(), canExecute, allowConcurrentExecutions) { }

        public MvxAsyncCommand(Func<CancellationToken, Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute() => CanRun && (_canExecute?.Invoke() ?? true);
        public bool CanExecute(object parameter) => CanExecute();

        public Task ExecuteAsync(object parameter = null) => CanExecute() ? Run(_execute) : Task.CompletedTask;

        public void Execute() => _ = ExecuteAsync();
        public void Execute(object parameter) => _ = ExecuteAsync(parameter);
    }

    public class MvxAsyncCommand<T> : MvxAsyncCommandBase, IMvxAsyncCommand<T>
    {
        private readonly Func<T, CancellationToken, Task> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxAsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, bool allowConcurrentExecutions = false)
            : this((p, _) => execute(p), canExecute, allowConcurrentExecutions) { }

        public MvxAsyncCommand(Func<T, CancellationToken, Task> execute, Func<T, bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(T parameter) => CanRun && (_canExecute?.Invoke(parameter) ?? true);
        public bool CanExecute() => CanExecute(default(T));
        public bool CanExecute(object parameter) => CanExecute(Cast<T>(parameter));

        public Task ExecuteAsync(T parameter) => CanExecute(parameter) ? Run(token => _execute(parameter, token)) : Task.CompletedTask;

        public void Execute(T parameter) => _ = ExecuteAsync(parameter);
        public void Execute() => Execute(default(T));
        public void Execute(object parameter) => Execute(Cast<T>(parameter));
    }
}
