/*
 * Gives actions the services they share and the busy notifications they send. A dependency
 * container hands in the exception guard, messenger, methods-info service, localization provider
 * and KPI service one at a time through the explicit IInjector<T>.Inject methods. Each stays null
 * until its Inject call has run. Derived actions call NotifyActionStartIfNeeded and
 * NotifyActionEndIfNeeded as a pair around their work, passing the same flag to both, so each
 * start message sent through the messenger has a matching stop message with the same
 * BusyHandlerType.
 */
using FenvaRex.Mobile.Core.Extensions.MessengerExtensions;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using MvvmCross.IoC;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.AppInsights.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.Utilities;

namespace FenvaRex.Mobile.Core.Actions.Base
{
	[SuppressMessage("Design", "CA1063:Implement IDisposable Correctly")]
	public abstract partial class ActionBase : ExecutionContextHolder, IAction,
		IInjector<IExceptionGuard>, IInjector<IMvxMessenger>, IInjector<IMethodsInfoService>, IInjector<ILocalizationProvider>, IInjector<IPerformanceKPIService>
	{
		/// <summary>
		/// Assigned only by the IMvxMessenger injection, so it can still be null when a
		/// notification is requested; the null-conditional calls below then send nothing rather
		/// than throw.
		/// </summary>
		protected IMvxMessenger Messenger;

		protected IMethodsInfoService MethodsInfoService { get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

		/// <summary>
		/// False here, so an action sends no busy messages unless a subclass overrides this to
		/// return true.
		/// </summary>
		protected virtual bool ShouldNotifyAboutLongOperation { [MethodImpl(MethodImplOptions.NoInlining)] get => false; }

		protected ILocalizationProvider LocalizationProvider { [MethodImpl(MethodImplOptions.NoInlining)] get; private set; }

		protected IExceptionGuard ExceptionGuard { get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

		protected IPerformanceKPIService PerformanceKpiService { get; private set; }

		/// <summary>
		/// Set while a run started from the login screen keeps that screen's input locked.
		/// </summary>
		protected bool UiDisabled { get; set; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ActionBase()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void NotifyActionStartIfNeeded(bool shouldNotifyAboutLongOperation)
		{
			// The flag is passed in rather than read here, so a caller that reads it once can be
			// sure the start and end calls agree.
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
		/// Explicit interface implementations keep these setters off the action's public surface;
		/// they can only be reached through an IInjector&lt;T&gt; reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void IInjector<IExceptionGuard>.Inject(IExceptionGuard service)
		{
			ExceptionGuard = service;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IInjector<IMvxMessenger>.Inject(IMvxMessenger service)
		{
			Messenger = service;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IInjector<IMethodsInfoService>.Inject(IMethodsInfoService service)
		{
			MethodsInfoService = service;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IInjector<ILocalizationProvider>.Inject(ILocalizationProvider service)
		{
			LocalizationProvider = service;
		}

		void IInjector<IPerformanceKPIService>.Inject(IPerformanceKPIService service)
		{
			PerformanceKpiService = service;
		}
	}
}
