using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces
{
	/// <summary>
	///     Interface <see cref="ISetUpViewModel" />.
	/// </summary>
	public interface ISetUpViewModel : IViewModelBase, IMvxViewModel<System.Threading.Tasks.TaskCompletionSource<bool>>
	{
		/// <summary>
		///     Gets the skip for now command.
		/// </summary>
		/// <value>The skip for now command.</value>
		IMvxAsyncCommand SkipForNowCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the enable command.
		/// </summary>
		/// <value>The enable command.</value>
		IMvxAsyncCommand EnableCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the icon path.
		/// </summary>
		/// <value>The icon path.</value>
		string IconPath { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the headline.
		/// </summary>
		/// <value>The headline.</value>
		string Headline { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the subheadline.
		/// </summary>
		/// <value>The subheadline.</value>
		string Subheadline { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the enable button text.
		/// </summary>
		/// <value>The enable button text.</value>
		string EnableButtonText { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the skip for now button text.
		/// </summary>
		/// <value>The skip for now button text.</value>
		string SkipForNowButtonText { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	}
}
