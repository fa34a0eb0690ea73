/*
 * Closes a view model that returns a result, reading the result from a provider function stored in
 * the shared execution context. The provider is looked up each time the command runs, so it can be
 * stored or replaced after the builder is created. No busy notification is raised for closing.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Commands.Common
{
	public class CloseViewModelCommandBuilder<TViewModel, TResult> : CloseViewModelCommandBuilder<TViewModel>, ICloseViewModelCommandBuilder<TViewModel, TResult>
		where TViewModel : IViewModelBase, IMvxViewModelResult<TResult>
		where TResult : class
	{
		public CloseViewModelCommandBuilder(IExtendedMvxNavigationService navigationService)
			: base(navigationService)
		{
		}

		/// <summary>
		/// Returns null when the execution context holds no Func&lt;TResult&gt; under the
		/// PayloadProvider key.
		/// </summary>
		private Func<TResult> PayloadProvider
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => ExecutionContext.TryRetrieve<Func<TResult>>(ExecutionContextKeys.PayloadProvider, out var payloadProvider)
				? payloadProvider
				: null;
		}

		protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
		{
			// The provider is invoked at close time; when no provider is stored, null is passed to
			// Close as the result.
			await NavigationService.Close(DataContext, PayloadProvider?.Invoke(), cancellationToken);
		}

		protected override bool ShouldNotifyAboutLongOperation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => false;
		}
	}
}
