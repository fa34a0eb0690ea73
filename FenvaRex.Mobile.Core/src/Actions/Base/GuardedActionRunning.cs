using System;
using System.Threading.Tasks;
using Anotar.NLog;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using MvvmCross.Base;

namespace FenvaRex.Mobile.Core.Actions.Base
{
	/// <summary>
	/// Runs an action from a call without a token: an action that overrides ExecuteAsync checks CanRun,
	/// marks its run (Execute()) and may hand work to the main thread or to a background thread.
	/// </summary>
	public abstract partial class GuardedAction
	{
		public virtual Task ExecuteAsync() => ExecuteGuarded();

		/// <summary>
		/// The action's work, for an action that runs it as its Execute.
		/// </summary>
		protected virtual Task PrepareAction(System.Threading.CancellationToken cancellationToken) => Task.CompletedTask;

		protected void Execute() => LogTo.Debug($"{GetType().Name} runs.");

		/// <summary>
		/// Runs the step through the main-thread dispatcher; before one is made, the calling thread is the main thread.
		/// </summary>
		protected void RunOnMainThread(Action action)
		{
			if (MvxSingleton<IMvxMainThreadAsyncDispatcher>.Instance is { } dispatcher)
				dispatcher.ExecuteOnMainThreadAsync(action);
			else
				action();
		}

		protected void RunOnBackgroundThread(Func<Task> work) => Task.Run(work);
	}

	public abstract partial class ActionBase
	{
		/// <summary>
		/// False while the can-execute condition attached to the action's execution context says no.
		/// </summary>
		protected bool CanRun() =>
			ExecutionContext?.TryRetrieve<Func<bool>>(ExecutionContextKeys.CanExecute, out var canExecute) != true || canExecute();
	}
}
