using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Commands.Common
{
	/// <summary>
	/// Builder for a close command whose screen hands a result back to its caller; TResult must be
	/// a reference type.
	/// </summary>
	public class CloseViewModelCommandBuilder<TViewModel, TResult> : CloseViewModelCommandBuilder<TViewModel>, ICloseViewModelCommandBuilder<TViewModel, TResult>
		where TViewModel : IViewModelBase, IMvxViewModelResult<TResult>
		where TResult : class
	{
		private Func<TResult> PayloadProvider { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		/// Closing with a result is not reported as long-running work, unlike the navigation
		/// builders.
		/// </summary>
		protected override bool ShouldNotifyAboutLongOperation
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => false;
		}
	}
}
