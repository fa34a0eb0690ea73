using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.NavigationResult;
using FenvaRex.Mobile.Core.PresentationObjects.Feedback.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces
{
	/// <summary>
	/// Feedback screen that closes with a RefBool result; the caller reads that result to learn the
	/// outcome once the screen is gone.
	/// </summary>
	public interface IFeedbackViewModel : IViewModelBase, IMvxViewModelResult<RefBool>
	{
		/// <summary>
		///     Gets the feedback po.
		/// </summary>
		/// <value>The feedback po.</value>
		IFeedbackPO FeedbackPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Hides the keyboard interaction.
		/// </summary>
		/// <value>The hide keyboard interaction.</value>
		ICiInteraction HideKeyboardInteraction { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		/// Settable so the send step can flag a request in flight while the view binds to it.
		/// </summary>
		bool IsSendingRequest
		{
			// Both accessors keep NoInlining, matching the rest of the contract.
			[MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set;
		}
	}
}
