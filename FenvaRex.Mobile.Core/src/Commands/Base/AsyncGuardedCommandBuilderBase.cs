/*
 * Shared base for the async command builders. It receives its services through the IInjector
 * methods, takes its can-execute delegate and action source from the execution context, and builds
 * commands through the derived CreateCommand. When a built command runs, ExecuteGuarded marks the
 * builder busy, sends a long-running-action start message and runs the work, through the exception
 * guard when one is injected. Its finally block then clears the flag, sends the stop message,
 * calls the Finally hook and runs the after-execution actions. Every command built from one
 * builder shares this state.
 */
using FenvaRex.Mobile.Core.Extensions.MessengerExtensions;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Windows.Input;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using System;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Commands.Base
{
    public abstract partial class AsyncGuardedCommandBuilderBase
        <TSelf, TCommand, TCanExecute>
        : ExecutionContextHolder,
        ICommandBuilder,
        FenvaRex.Mobile.Core.Common.Interfaces.IInjector<MvvmCross.Plugin.Messenger.IMvxMessenger>,
        FenvaRex.Mobile.Core.Common.Interfaces.IInjector<Utilities.IExceptionGuard>,
        FenvaRex.Mobile.Core.Common.Interfaces.IInjector<Services.AppInsights.Interfaces.IMethodsInfoService>,
        FenvaRex.Mobile.Core.Common.Interfaces.IInjector<ILocalizationProvider>
        where TSelf : class
        where TCommand : class, ICommand
    {
        /// <summary>
        /// One-off actions: ExecuteGuarded dequeues and runs each one after the next execution
        /// finishes, so an action enqueued once runs once. The loop re-checks Count, so an action
        /// enqueued by another queued action during the drain runs in the same pass.
        /// </summary>
        protected readonly Queue<Action> InvokeAfterCommandExecutedTaskQueue =
            new Queue<Action>();

        /// <summary>
        /// Actions run after every execution, once the one-off queue is drained; they are never
        /// removed. Example: enqueue A and persist P; the first run executes A then P, and the
        /// second run executes only P.
        /// </summary>
        readonly List<Action> _persistentActionsAfterCommandExecuted =
            new List<Action>();

        /// <summary>
        /// True from the start of ExecuteGuarded until its finally block, including when the work
        /// throws.
        /// </summary>
        protected bool CommandBeingExecuted;

        /// <summary>
        /// Null until the execution context attaches a value under the CanExecute key; the derived
        /// CanExecute methods treat null as always executable.
        /// </summary>
        protected TCanExecute CanExecuteFunction;


        Stopwatch _stopwatch;

        MvvmCross.Plugin.Messenger.IMvxMessenger _messenger;

        Utilities.IExceptionGuard _exceptionGuard;

        Services.AppInsights.Interfaces.IMethodsInfoService _methodsInfoService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract TCommand CreateCommand();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract void RaiseCanExecuteChanged(TCommand command);


        /// <summary>
        /// Null until injected. Callers use ?. so that without a messenger the busy start and stop
        /// messages are skipped.
        /// </summary>
        public MvvmCross.Plugin.Messenger.IMvxMessenger Messenger
        {
            get { return _messenger; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { _messenger = value; }
        }

        /// <summary>
        /// When null, ExecuteGuarded awaits the work directly, so its exceptions reach the command
        /// after the finally block has run.
        /// </summary>
        public Utilities.IExceptionGuard ExceptionGuard
        {
            get { return _exceptionGuard; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { _exceptionGuard = value; }
        }

        public ILocalizationProvider LocalizationProvider { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }

        public ExecutionContextInfrastructure.Enums.ActionSource ActionSource { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }

        /// <summary>
        /// Keeps the attached action source readable through ActionSource before passing it on to
        /// the base class.
        /// </summary>
        protected override void OnActionSourceAttached(ExecutionContextInfrastructure.Enums.ActionSource actionSource)
        {
            ActionSource = actionSource;
            base.OnActionSourceAttached(actionSource);
        }

        /// <summary>
        /// A can-execute delegate attached to the execution context becomes the command's check.
        /// </summary>
        protected override void OnAttachedOnExecutionContext(ExecutionContextInfrastructure.Interfaces.IExecutionContext sender, ExecutionContextInfrastructure.AttachedOnExecutionContextEventArgs e)
        {
            // Base handling runs first. The value must be a TCanExecute, which is Func<bool> or
            // Func<TCommandParameter, bool> in the derived builders; a non-null value of another
            // type makes the cast throw.
            base.OnAttachedOnExecutionContext(sender, e);
            if (e.Key == ExecutionContextInfrastructure.ExecutionContextKeys.CanExecute)
            {
                CanExecuteFunction = (TCanExecute) e.Value;
            }
        }

        protected Services.AppInsights.Interfaces.IMethodsInfoService MethodsInfoService { get { return _methodsInfoService; } [MethodImpl(MethodImplOptions.NoInlining)] private set { _methodsInfoService = value; } }

        /// <summary>
        /// Defaults to true; derived builders override it to switch off the busy messages.
        /// ExecuteGuarded reads it once at start and again at end, so it must give the same answer
        /// both times for start and stop to pair.
        /// </summary>
        protected virtual bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Finally()
        {
        }


        /// <summary>
        /// Passes a context object to the guard's handlers; without an injected guard nothing
        /// happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AssignContextToExceptionHandlers(object context)
        {
            ExceptionGuard?.AssignContextToValidExceptionHandlers(context);
        }

        /// <summary>
        /// Sends the start message with this builder as sender and BusyHandlerType. ExecuteGuarded
        /// pairs it with NotifyActionEndIfNeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void NotifyActionStartIfNeeded(bool shouldNotifyAboutLongOperation)
        {
            if (shouldNotifyAboutLongOperation)
            {
                Messenger?.StartLongRunningAction(this, BusyHandlerType);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void NotifyActionEndIfNeeded(bool shouldNotifyAboutLongOperation)
        {
            if (shouldNotifyAboutLongOperation)
            {
                Messenger?.StopLongRunningAction(this, BusyHandlerType);
            }
        }

        /// <summary>
        /// Marked Conditional, so calls to it are compiled only when PERFORMANCE_CHECK is defined.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Conditional("PERFORMANCE_CHECK")]
        void StartStopwatch()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Conditional("PERFORMANCE_CHECK")]
        void StopStopwatch()
        {
        }







        /// <summary>
        /// Explicit interface implementations through which an injector hands in each service;
        /// until then the matching property stays null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void FenvaRex.Mobile.Core.Common.Interfaces.IInjector<MvvmCross.Plugin.Messenger.IMvxMessenger>.Inject(MvvmCross.Plugin.Messenger.IMvxMessenger service)
        {
            Messenger = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void FenvaRex.Mobile.Core.Common.Interfaces.IInjector<Utilities.IExceptionGuard>.Inject(Utilities.IExceptionGuard service)
        {
            ExceptionGuard = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void FenvaRex.Mobile.Core.Common.Interfaces.IInjector<Services.AppInsights.Interfaces.IMethodsInfoService>.Inject(Services.AppInsights.Interfaces.IMethodsInfoService service)
        {
            MethodsInfoService = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void FenvaRex.Mobile.Core.Common.Interfaces.IInjector<ILocalizationProvider>.Inject(ILocalizationProvider service)
        {
            LocalizationProvider = service;
        }

        /// <summary>
        /// Every call creates a new command through CreateCommand; commands from the same builder
        /// share its queues, flag and can-execute delegate.
        /// </summary>
        public TCommand BuildCommand() => CreateCommand();

        /// <summary>
        /// Returns this builder as TSelf for chaining; the as-cast yields null if the concrete type
        /// is not a TSelf.
        /// </summary>
        public TSelf EnqueueAfterCommandExecuted(Action taskToInvoke)
        {
            InvokeAfterCommandExecutedTaskQueue.Enqueue(taskToInvoke);
            return this as TSelf;
        }

        public TSelf PersistentEnqueueAfterCommandExecuted(Action taskToInvoke)
        {
            _persistentActionsAfterCommandExecuted.Add(taskToInvoke);
            return this as TSelf;
        }

        /// <summary>
        /// Runs the command's work under the exception guard, then the actions queued for after
        /// the command: the one-off ones once, the persistent ones every time.
        /// </summary>
        protected async Task ExecuteGuarded(Func<Task> commandAction)
        {
            // The flag and start message are set before any awaited work, so they are in place
            // even if the work completes synchronously.
            CommandBeingExecuted = true;
            NotifyActionStartIfNeeded(ShouldNotifyAboutLongOperation);
            StartStopwatch();
            try
            {
                // Without a guard the work is awaited directly. With one, the guard receives this
                // builder and the work delegate and decides how the work runs.
                if (ExceptionGuard == null)
                {
                    await commandAction();
                }
                else
                {
                    await ExceptionGuard.Guard(this, commandAction);
                }
            }
            finally
            {
                // Runs whether the work completed or threw, so the flag is cleared and the stop
                // message is sent in both cases.
                StopStopwatch();
                CommandBeingExecuted = false;
                NotifyActionEndIfNeeded(ShouldNotifyAboutLongOperation);
                Finally();
                // If an action throws, this loop stops: later one-off actions stay queued for the
                // next execution, and the persistent actions are skipped this time.
                while (InvokeAfterCommandExecutedTaskQueue.Count > 0)
                {
                    InvokeAfterCommandExecutedTaskQueue.Dequeue()();
                }

                _persistentActionsAfterCommandExecuted.ForEach(action => action());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AsyncGuardedCommandBuilderBase()
        {

        }

    }
}
