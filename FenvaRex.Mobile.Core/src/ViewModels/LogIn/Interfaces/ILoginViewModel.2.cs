#region

using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

#endregion

namespace FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces
{
	/// <summary>
	///     Interface <see cref="ILoginViewModel" />.
	/// </summary>
	public interface ILoginViewModel : IViewModelBase<LoginViewModelParameter>
	{
		/// <summary>
		///     Whether the developer options button shows.
		/// </summary>
		bool DevOptionsEnabled { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Whether the forgotten password link shows.
		/// </summary>
		bool IsForgotPasswordVisible { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Opens the UI library.
		/// </summary>
		IMvxAsyncCommand UILibraryTapCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Opens the developer options.
		/// </summary>
		IMvxAsyncCommand DevOptionsTapCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the username.
		/// </summary>
		/// <value>The username.</value>
		string Username { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		/// <summary>
		///     Gets the password.
		/// </summary>
		/// <value>The password.</value>
		string Password { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		/// <summary>
		///     Gets a value indicating whether [connection available].
		/// </summary>
		/// <value><c>true</c> if [connection available]; otherwise, <c>false</c>.</value>
		bool ConnectionAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets or sets the remember password.
		/// </summary>
		/// <value>The remember password.</value>
		bool RememberCredentials
		{
			// Settable from the view; the getter and setter keep NoInlining like every other
			// member of these contracts.
			[MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set;
		}

		/// <summary>
		///     Navigates to apply for account command.
		/// </summary>
		/// <value>The navigate to apply for account command.</value>
		IMvxAsyncCommand NavigateToApplyForAccountCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Logs in command.
		/// </summary>
		/// <value>The log in command.</value>
		IMvxAsyncCommand LogInCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		/// <summary>
		///     Gets the forgotten password tap command.
		/// </summary>
		/// <value>The forgotten password tap command.</value>
		IMvxAsyncCommand ForgottenPasswordTapCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
	}
}
