/*
 * Three command builders that open a view model, all with busy notifications turned on. The
 * parameterless one calls the MvvmCross navigation service directly. The one with a parameter
 * hands the command's parameter and invocation origin to an injected navigate action and lets that
 * action do the navigation under its own guard. The abstract one with a parameter and a result
 * uses the extended navigation service, taking the parameter from PayloadProvider and passing the
 * screen's result to ReturnValueProvider. Timing runs only in builds that define
 * PERFORMANCE_CHECK.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Commands.Common
{
	public class NavigateToViewModelCommandBuilder<TNavigatingToViewModel> : Base.AsyncGuardedCommandBuilder, INavigateToViewModelCommandBuilder<TNavigatingToViewModel>
			where TNavigatingToViewModel : IViewModelBase
	{
		private readonly IMvxNavigationService _navigationService;
		private Stopwatch _stopwatch;

		public NavigateToViewModelCommandBuilder(IMvxNavigationService navigationService)
		{
			_navigationService = navigationService;
		}

		/// <summary>
		/// True, so the base class raises start and end busy notifications around the navigation.
		/// </summary>
		protected override bool ShouldNotifyAboutLongOperation { [MethodImpl(MethodImplOptions.NoInlining)] get => true; }

		protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
		{
			StartStopwatch();
			await _navigationService.Navigate<TNavigatingToViewModel>(cancellationToken: cancellationToken);
			// There is no try/finally, so the stopwatch is not stopped when Navigate throws.
			StopStopwatch();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Conditional("PERFORMANCE_CHECK")]
		private void StartStopwatch()
		{
			_stopwatch = Stopwatch.StartNew();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Conditional("PERFORMANCE_CHECK")]
		private void StopStopwatch()
		{
			_stopwatch?.Stop();
		}
	}

	public class NavigateToViewModelCommandBuilder<TNavigatingToViewModel, TParameter> : Base.AsyncGuardedCommandBuilder<TParameter>, INavigateToViewModelCommandBuilder<TNavigatingToViewModel, TParameter>
			where TNavigatingToViewModel : IViewModelBase, IMvxViewModel<TParameter>
			where TParameter : class
	{
		private readonly INavigateToViewModelAction<TNavigatingToViewModel, TParameter> _navigateToViewModelAction;

		public NavigateToViewModelCommandBuilder(INavigateToViewModelAction<TNavigatingToViewModel, TParameter> navigateToViewModelAction)
		{
			_navigateToViewModelAction = navigateToViewModelAction;
		}

		protected override bool ShouldNotifyAboutLongOperation { [MethodImpl(MethodImplOptions.NoInlining)] get => true; }

		/// <summary>
		/// The parameter goes straight to the action's ExecuteGuarded, so the action's own guard
		/// and concurrency rules apply on top of this command's.
		/// </summary>
		protected override Task ExecuteCommandAction(TParameter parameter, CancellationToken cancellationToken = default) =>
			_navigateToViewModelAction.ExecuteGuarded(parameter, cancellationToken);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnInvocationOriginAttached(ExecutionContextInfrastructure.Enums.InvocationOrigin invocationOrigin)
		{
			// The origin is set on the action before the base class handles it, so the action
			// carries the same origin as the command that triggers it.
			_navigateToViewModelAction.InvocationOrigin = invocationOrigin;
			base.OnInvocationOriginAttached(invocationOrigin);
		}
	}

	public abstract class NavigateToViewModelCommandBuilder<TNavigatingToViewModel, TParameter, TResult> : Base.AsyncGuardedCommandBuilder
		where TNavigatingToViewModel : IViewModelBase, IMvxViewModel<TParameter, TResult>
		where TParameter : class
		where TResult : class
	{
		private readonly IExtendedMvxNavigationService _navigationService;
		private Stopwatch _stopwatch;

		public NavigateToViewModelCommandBuilder(IExtendedMvxNavigationService navigationService)
		{
			_navigationService = navigationService;
		}

		protected override bool ShouldNotifyAboutLongOperation { [MethodImpl(MethodImplOptions.NoInlining)] get => true; }

		/// <summary>
		/// Must be set by the subclass before the command runs: it is invoked without a null check,
		/// so leaving it null makes execution throw NullReferenceException.
		/// </summary>
		protected Func<TParameter> PayloadProvider { [MethodImpl(MethodImplOptions.NoInlining)] get; set; }

		/// <summary>
		/// Optional: when it is null, the navigation result is discarded.
		/// </summary>
		protected Action<TResult> ReturnValueProvider { [MethodImpl(MethodImplOptions.NoInlining)] get; set; }

		/// <summary>
		/// Opens the screen with the payload of the moment and hands its result on.
		/// </summary>
		protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
		{
			StartStopwatch();
			// The payload is taken at execution time, so it reflects the state when the command
			// runs rather than when the builder was created.
			var result = await _navigationService.Navigate<TNavigatingToViewModel, TParameter, TResult>(PayloadProvider(), cancellationToken: cancellationToken);
			StopStopwatch();
			// Invoked only after the opened view model has returned its result and navigation has
			// completed.
			ReturnValueProvider?.Invoke(result);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Conditional("PERFORMANCE_CHECK")]
		private void StartStopwatch()
		{
			_stopwatch = Stopwatch.StartNew();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Conditional("PERFORMANCE_CHECK")]
		private void StopStopwatch()
		{
			_stopwatch?.Stop();
		}
	}
}
